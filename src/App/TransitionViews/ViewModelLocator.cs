/*
 * Exposes the application's view models as properties for bindings, backed by the MvvmLight
 * SimpleIoc container. The static constructor points the common service locator at
 * SimpleIoc.Default and registers each type before any property is read. Every getter then asks
 * the locator for its type.
 */
namespace App.TransitionViews {
  using GalaSoft.MvvmLight.Ioc;
  using CommonServiceLocator;

  internal sealed class ViewModelLocator {
    /// <summary>
    /// Runs once, before the first instance is created or any static member is used, so the
    /// registrations happen exactly once.
    /// </summary>
    static ViewModelLocator() {
      ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);

      SimpleIoc.Default.Register<MainViewModel>();
      SimpleIoc.Default.Register<ContentViewModel>();
      SimpleIoc.Default.Register<SettingsModel>();
      SimpleIoc.Default.Register<ItemComparer>();
      SimpleIoc.Default.Register<ItemsViewModel>();
      SimpleIoc.Default.Register<DetailsViewModel>();
      SimpleIoc.Default.Register<NavigationViewModel>();
      SimpleIoc.Default.Register<DialogViewModel>();
      SimpleIoc.Default.Register<ReportsViewModel>();
    }

    public MainViewModel Main {
      get {
        // SimpleIoc returns the same default instance on each call and creates it on the first
        // request, so all bindings to Main share one view model.
        return ServiceLocator.Current.GetInstance<MainViewModel>();
      }
    }
    public ContentViewModel Content {
      get {
        return ServiceLocator.Current.GetInstance<ContentViewModel>();
      }
    }
    public SettingsModel Settings {
      get {
        return ServiceLocator.Current.GetInstance<SettingsModel>();
      }
    }
    public ItemComparer Comparer {
      get {
        return ServiceLocator.Current.GetInstance<ItemComparer>();
      }
    }
    public ItemsViewModel Items {
      get {
        return ServiceLocator.Current.GetInstance<ItemsViewModel>();
      }
    }
    public DetailsViewModel Details {
      get {
        return ServiceLocator.Current.GetInstance<DetailsViewModel>();
      }
    }
    public NavigationViewModel Navigation {
      get {
        return ServiceLocator.Current.GetInstance<NavigationViewModel>();
      }
    }
    public DialogViewModel Dialogs {
      get {
        return ServiceLocator.Current.GetInstance<DialogViewModel>();
      }
    }
    public ReportsViewModel Reports {
      get {
        return ServiceLocator.Current.GetInstance<ReportsViewModel>();
      }
    }
    public static void Reset() {
    }
  }
}
