namespace App.TransitionViews
{
    /// <summary>
    /// A view that view switching can treat generically.
    /// </summary>
    internal interface IComponentHost
    {
    }
}
