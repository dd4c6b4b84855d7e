/// <summary>
/// Turns an item of the left list into one of the right list, and back.
/// </summary>
internal interface Conversion
{
    object Convert(object value);

    object ConvertBack(object value);
}
