namespace App.TransitionViews {
  using System;
  using GalaSoft.MvvmLight;

  /// <summary>
  /// The main window's model; the window calls Cleanup on closing.
  /// </summary>
  public sealed class MainViewModel : ViewModelBase {
  }

  public sealed class ContentViewModel : ViewModelBase {
  }

  /// <summary>
  /// ShellView sets the application version here.
  /// </summary>
  public sealed class SettingsModel : ViewModelBase {
    private Version applicationVersion;

    public Version ApplicationVersion {
      get {
        return applicationVersion;
      }
      set {
        Set(ref applicationVersion, value);
      }
    }
  }

  public sealed class ItemComparer : ViewModelBase {
  }

  public sealed class ItemsViewModel : ViewModelBase {
  }

  public sealed class DetailsViewModel : ViewModelBase {
  }

  public sealed class NavigationViewModel : ViewModelBase {
  }

  public sealed class DialogViewModel : ViewModelBase {
  }

  public sealed class ReportsViewModel : ViewModelBase {
  }
}
