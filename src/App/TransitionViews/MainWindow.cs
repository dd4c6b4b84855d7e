using System;
using System.Windows;
using System.ComponentModel;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Controls;

using Microsoft.Win32;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Controls.Primitives;
using MahApps.Metro.Controls;
using PCLStorage;
using GalaSoft.MvvmLight.Ioc;

namespace App.TransitionViews
{
    public sealed class MainWindow : MetroWindow, IComponentConnector
    {
        private bool _contentLoaded;

        public MainWindow()
        {
            SimpleIoc.Default.Register<IListStore, DialogService>();
            SimpleIoc.Default.Register<IStorageManager, NavigationService>();
            SimpleIoc.Default.Register<INavigator, FileService>();
            SimpleIoc.Default.Register<IConfirmationService, DataService>();

            InitializeComponent();

            Closing += delegate
            {
                ViewModelLocator.Reset();
            };

            Messenger.Default.Register<ConfirmationMessage>(this, async message =>
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = message.GetFilter();
                dialog.FilterIndex = message.GetFilterIndex();
                dialog.Title = message.Title;
                dialog.Multiselect = message.GetMultiselect();
                dialog.ValidateNames = true;

                bool? dialogResult = dialog.ShowDialog();
                if (message.GetCallback() != null)
                {
                    ConfirmationResult result = new ConfirmationResult();
                    if (dialogResult == true)
                    {
                        IFile file = await FileSystem.Current.GetFileFromPathAsync(dialog.FileName);
                        result.SetFile(file);

                        foreach (string fileName in dialog.FileNames)
                        {
                            IFile selectedFile = await FileSystem.Current.GetFileFromPathAsync(fileName);
                            result.GetFiles().Add(selectedFile);
                        }
                    }

                    message.GetCallback().Invoke(result);
                }
            });

            Messenger.Default.Register<SaveFileRequest>(this, request =>
            {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.Filter = request.GetFilter();
                dialog.FilterIndex = request.GetFilterIndex();
                dialog.Title = request.Title;
                dialog.ValidateNames = true;

                bool? dialogResult = dialog.ShowDialog();
                if (request.GetCallback() != null)
                {
                    SaveFileResult result = new SaveFileResult();
                    if (dialogResult == true)
                    {
                        result.SetText(dialog.FileName);
                    }

                    request.GetCallback().Invoke(result);
                }
            });

            Messenger.Default.Register<ChoiceMessage>(this, async message =>
            {
                System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
                dialog.Description = message.Title;
                bool? dialogResult = dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK;

                if (message.GetCallback() != null)
                {
                    ChoiceResult result = new ChoiceResult();
                    if (dialogResult == true)
                    {
                        IFolder folder = await FileSystem.Current.GetFolderFromPathAsync(dialog.SelectedPath);
                        result.SetFolder(folder);
                    }

                    message.GetCallback().Invoke(result);
                }
            });

            Messenger.Default.Register<CallbackHolder>(this, message =>
            {
                MessageBox.Show(message.Title);

                if (message.GetCallback() != null)
                {
                    message.GetCallback().Invoke(new NotificationResult());
                }
            });
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            MainViewModel viewModel = DataContext as MainViewModel;
            if (viewModel != null)
            {
                viewModel.Cleanup();
            }

            base.OnClosing(e);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;

            Uri resourceLocator = new Uri(UriResources.adf(-1267397991), System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocator);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            this._contentLoaded = true;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate CreateEventHandler(Type delegateType, string handler)
        {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }
    }
}
