/*
 * Builds the view and, when its DataContext is already a SettingsModel, sets it to the executing
 * assembly's version.
 */
namespace App.TransitionViews {
  using System.Windows.Controls;

  public sealed partial class ShellView : UserControl {
    public ShellView() {
      InitializeComponent();

      SettingsModel vm = DataContext as SettingsModel;

      if (vm != null) {
        vm.ApplicationVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
      }
    }
  }
}
