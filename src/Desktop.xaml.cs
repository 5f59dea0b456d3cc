/*
 * Main editor window around one Document, configured from command-line arguments. DealArgs loads
 * the input title (/i), remembers an output path (/o) and reads a settings XML file (/settings)
 * that sets up the document and its save behaviour. The close, save and save-as handlers then
 * write the document and report back through that same settings file, so DealArgs must run before
 * they are used. The window also follows its view model's maximize and delete requests and adds
 * undo, redo and delete shortcuts once loaded. It hooks WM_GETMINMAXINFO so a helper can apply
 * MinWidth and MinHeight.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using SkinPackage;
using System.Windows.Threading;
using System;
//strings_custom_code_using_start
using System.Windows.Interop;
using System.Xml;
using System.IO;
using Microsoft.Win32;
using System.Drawing;
//strings_custom_code_using_end

namespace _3DTitles
{
    /// <summary>
    /// Interaction logic for Desktop.xaml
    /// </summary>
    public partial class Desktop : CustomWindowBase
    {
        /// <summary>
        /// Exposed so App can build the view model on the very instance this window edits.
        /// </summary>
        public Document.Document Document { get { return _doc; } }

		private Document.Document _doc;

        //strings_custom_code_fields_start
        string _outPutPath;
        /// <summary>
        /// Path taken from /settings. It stays set even when loading that file failed, so later
        /// saves retry it and quietly skip on the same errors.
        /// </summary>
        string _settingFile;
        private const int WM_GETMINMAXINFO = 0x0024;
        //strings_custom_code_fields_end
	public Desktop()
	{
		_doc = new Document.Document();

		InitializeComponent();

		//strings_custom_code_start
        this.SourceInitialized += new EventHandler(Window_SourceInitialized);
        // Needed because App assigns DataContext after construction, and the handler then
        // subscribes to the new view model's events.
        this.DataContextChanged += new DependencyPropertyChangedEventHandler(DesktopDataContextChanged);
		//strings_custom_code_end
	}


        //strings_custom_code_methods_start
        private bool IsClickUndoRedoButton()
        {
            // Positions are relative to each button's top-left corner, so a point over a button
            // lies within 0..ActualWidth by 0..ActualHeight, edges included.
            System.Windows.Point undo_pos = Mouse.GetPosition(undoButton);
            System.Windows.Point redo_pos = Mouse.GetPosition(redoButton);

            if (undo_pos.X >= 0 && undo_pos.X <= undoButton.ActualWidth &&
                undo_pos.Y >= 0 && undo_pos.Y <= undoButton.ActualHeight)
            {
                return true;
            }

            if (redo_pos.X >= 0 && redo_pos.X <= redoButton.ActualWidth &&
                redo_pos.Y >= 0 && redo_pos.Y <= redoButton.ActualHeight)
            {
                return true;
            }

            return false;

        }
        //strings_custom_code_methods_end
        private void DesktopDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only the incoming view model is subscribed, and a value of any other type is
            // ignored.
            ViewModel.Title3DTitlesWindowViewModel vm = e.NewValue as ViewModel.Title3DTitlesWindowViewModel;
            if (vm == null)
                return;

            vm.MaximumWindowEvent += new EventHandler(DesktopViewModelMaximumWindowEvent);
            vm.Delete3DTitleEvent += new EventHandler(DesktopViewModelDelete3DTitleEvent);
        }

        private void DesktopViewModelDelete3DTitleEvent(object sender, EventArgs e)
        {
            // The sender must be the view model itself, and the title removed is its current
            // TitleIndex.
            ViewModel.Title3DTitlesWindowViewModel vm = (ViewModel.Title3DTitlesWindowViewModel)sender;
            _doc.DeleteTitle(vm.TitleIndex);
        }

        /// <summary>
        /// A maximize request that arrives while the pointer is over undo or redo is ignored, so
        /// those buttons do not also toggle the window size.
        /// </summary>
        private void DesktopViewModelMaximumWindowEvent(object sender, EventArgs e)
        {
            //strings_custom_code_start
            if (IsClickUndoRedoButton())
            {
                return;
            }
            //strings_custom_code_end
            this.WindowState = (this.WindowState == WindowState.Maximized) ? WindowState.Normal : WindowState.Maximized;
        }

        /// <summary>
        /// Lets the grid act as a drag handle for moving the window.
        /// </summary>
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        /// <summary>
        /// With an output path the user is asked first. Apply saves through SaveToSettings and
        /// closes only if that succeeds, Don't Save closes without saving, and Cancel returns
        /// before the document is shut down. Without an output path the window just closes, and
        /// ShutDown follows Close in both closing paths.
        /// </summary>
        private void CloceButton_Click(object sender, RoutedEventArgs e)
        {
            //strings_custom_code_start
            if (!System.String.IsNullOrEmpty(_outPutPath))
            {
                ViewModel.ConfirmWindowViewModel confirmWindowViewModel = new ViewModel.ConfirmWindowViewModel(_doc, _outPutPath, _settingFile);
                confirmWindowViewModel.RequestSaveEventHandler = SaveToSettings;
                Attributepanel.WindowServices.WindowServiceEventArgs args = new Attributepanel.WindowServices.WindowServiceEventArgs(confirmWindowViewModel, this);
                WindowServices.ConfirmWindowService confirmWindowService = new WindowServices.ConfirmWindowService();
                args.Result = confirmWindowService.ShowWindow(args);
                if (args.Result )
                {
                    this.Close();
                }
                else
                {
                    // Cancel
                    return;
                }
            }
            else
            {
                this.Close();
            }
            //strings_custom_code_end

            _doc.ShutDown();
        }

        /// <summary>
        /// SaveToSettings returns false only when the user cancels the save-file prompt, and then
        /// the window stays open.
        /// </summary>
        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            //strings_custom_code_start
            if (SaveToSettings(null) == false)
            {
                return;
            }
            this.Close();
            _doc.ShutDown();
            //strings_custom_code_end
        }

        //strings_custom_code_start
        private void SaveAsButton_Click(object sender, RoutedEventArgs e)
        {
            // The document is not written to the chosen path. It goes to a temporary file, and
            // that pair of paths is recorded in the settings file.
            string saveFile = QuerySaveFilePath(_doc.QuerySaveFilter, _doc.QuerySaveInitialDirectory, _doc.QuerySaveFileName);
            if (String.IsNullOrEmpty(saveFile))
            {
                return;
            }

            string tmpTitle = System.IO.Path.GetTempPath() + "Temp3DTitle.tmp";
            // If Temp3DTitle.tmp already exists in the temp folder, a numbered name is used, so
            // earlier save-as copies are kept.
            tmpTitle = AutoNameFile(tmpTitle);
            _doc.Save(tmpTitle);

            // OpenFile is pointed at the new path only when the settings first asked for a save
            // prompt; otherwise it keeps the value read from the settings file.
            if (_doc.OriginalQuerySaveFile == true)
            {
                _doc.OpenFile = saveFile;
            }
            // Clearing QuerySaveFile makes a later SaveToSettings write OpenFile as SaveFile
            // instead of prompting again.
            _doc.QuerySaveFile = false;
            _doc.QuerySaveFileName = saveFile;
            _doc.QuerySaveInitialDirectory = System.IO.Path.GetDirectoryName(saveFile);
            // Creates the target if it is missing. OpenWrite does not truncate, so an existing
            // file keeps its content.
            System.IO.File.OpenWrite(saveFile).Close();

            {
                if (!String.IsNullOrEmpty(_settingFile))
                {
                    try
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.Load(_settingFile);
                        XmlElement root = doc.DocumentElement;
                        // SaveAsList is created on first use and attached to the root only then,
                        // and each save-as appends one more SaveAsItem.
                        XmlElement saveAsList = root.SelectSingleNode("SaveAsList") as XmlElement;
                        bool bNeedCreateSaveList = false;
                        if (saveAsList == null)
                        {
                            bNeedCreateSaveList = true;
                            saveAsList = doc.CreateElement("SaveAsList");
                        }
                        XmlElement saveAs = doc.CreateElement("SaveAsItem");
                        saveAs.SetAttribute("SaveFileName", tmpTitle);
                        saveAs.SetAttribute("FilePath", saveFile);
                        saveAs.SetAttribute("Duration", _doc.DocumentLength.ToString());
                        saveAsList.AppendChild(saveAs);
                        if (bNeedCreateSaveList == true)
                        {
                            root.AppendChild(saveAsList);
                        }
                        doc.Save(_settingFile);
                    }
                    catch (XmlException)
                    {
                    }
                    catch (System.IO.FileNotFoundException)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Returns the name unchanged when it is free, and otherwise counts up from 2. For example,
        /// a taken C:\Temp\a.tmp gives C:\Temp\a (2).tmp, or a (3).tmp if that is taken too.
        /// </summary>
        private string AutoNameFile(string fileName)
        {
            if (!System.IO.File.Exists(fileName))
            {
                return fileName;
            }
            string dirPath = System.IO.Path.GetDirectoryName(fileName);
            // Trimming avoids a doubled separator when the folder is a drive root, where
            // GetDirectoryName ends in a backslash.
            dirPath = dirPath.TrimEnd('\\');
            string fileBase = System.IO.Path.GetFileNameWithoutExtension(fileName);
            string fileExt = System.IO.Path.GetExtension(fileName);
            int iIndex = 2;
            String toTry = null;
            do
            {
               toTry =  dirPath + "\\" + fileBase + " (" + iIndex.ToString() + ")" + fileExt;
               iIndex++;
            } while (System.IO.File.Exists(toTry));
            return toTry;
        }

        /// <summary>
        /// Returns the picked path, or an empty string when the dialog is cancelled.
        /// </summary>
        private string QuerySaveFilePath(string filter, string initialDirectory, string filename)
        {
            // Configure save file dialog box
            System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
            dlg.Filter = filter;
            dlg.InitialDirectory = initialDirectory;
            // Strips up to four trailing extensions from the suggested name, e.g. intro.3dt.xml
            // becomes intro.
            for (int iIndex = 0; iIndex < 4; iIndex++ )
            {
                filename = System.IO.Path.GetFileNameWithoutExtension(filename);
            }
            dlg.FileName = filename;
            // A missing initial directory is created first so the dialog can open in it.
            if (!String.IsNullOrEmpty(dlg.InitialDirectory) && !Directory.Exists(dlg.InitialDirectory))
            {
                Directory.CreateDirectory(dlg.InitialDirectory);
            }
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                return dlg.FileName;
            }
            return String.Empty;
        }

        /// <summary>
        /// The parameter is ignored, and the signature matches ConfirmWindowViewModel.RequestSave
        /// so this can serve as its save callback. The document is written to the output path
        /// before any prompt, so it is already saved even when this later returns false for a
        /// cancelled prompt. Malformed XML or a missing settings file is ignored and still returns
        /// true.
        /// </summary>
        private bool SaveToSettings( object param )
        {
            if (!System.String.IsNullOrEmpty(_outPutPath))
            {
                _doc.Save(_outPutPath);
            }

            if (!System.String.IsNullOrEmpty(_settingFile))
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(_settingFile);
                    XmlElement root = doc.DocumentElement;

                    // Duration is set on every save, whichever SaveFile branch follows.
                    root.SetAttribute("Duration", _doc.DocumentLength.ToString());

                    // When a prompt is required, cancelling returns before the settings file is
                    // saved, so nothing in it changes on disk.
                    if (_doc.QuerySaveFile == true)
                    {
                        string filePath = QuerySaveFilePath(_doc.QuerySaveFilter, _doc.QuerySaveInitialDirectory, _doc.QuerySaveFileName);
                        if (!String.IsNullOrEmpty(filePath))
                        {
                            root.SetAttribute("SaveFile", filePath);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (!String.IsNullOrEmpty(_doc.OpenFile))
                    {
                        // Reached only without a prompt. With no OpenFile either, any existing
                        // SaveFile attribute stays as it was.
                        root.SetAttribute("SaveFile", _doc.OpenFile);
                    }
                    doc.Save(_settingFile);
                }
                catch (XmlException)
                {
                }
                catch (System.IO.FileNotFoundException)
                {
                }
            }
            return true;
        }
        /// <summary>
        /// Constant layout sizes that do not change with the window.
        /// </summary>
        public double TimelineHeight { get { return 260.0; } }
        public double LibraryWidth { get { return 250.0; } }
        public double AttributeWidth { get { return 260.0; } }
        //strings_custom_code_end

        private void MinStateButton_Click(object sender, RoutedEventArgs e)
        {
            //strings_custom_code_start
            this.WindowState = System.Windows.WindowState.Minimized;
            //strings_custom_code_end
        }

        /// <summary>
        /// Toggles between maximized and normal, and a minimized window becomes maximized.
        /// </summary>
        private void MaxStateButton_Click(object sender, RoutedEventArgs e)
        {
            //strings_custom_code_start
            this.WindowState = (this.WindowState == WindowState.Maximized) ? WindowState.Normal : WindowState.Maximized;
            //strings_custom_code_end
        }

        //strings_custom_code_start
        public void DealArgs(string[] args)
        {
            // Arguments are applied in the order given, and each switch expects one separator
            // character before its value, e.g. /o=C:\out.xml sets the output path to C:\out.xml. A
            // null array does nothing.
            if (args == null)
                return;
            foreach (var arg in args)
            {
                // A switch followed only by its separator yields an empty value.
                if (arg.StartsWith("/i") && arg.Length > 2)
                {
                    string path = arg.Substring(3, arg.Length - 3);
                    if (_doc != null)
                        _doc.Load(path);
                }
                else if (arg.StartsWith("/o") && arg.Length > 2)
                {
                    _outPutPath = arg.Substring(3, arg.Length - 3);
                }
                else if (arg.StartsWith("/settings") && arg.Length > 9)
                {
                    // Only malformed XML and a missing file are ignored, and the rest of that
                    // file's attributes are then skipped.
                    _settingFile = arg.Substring(10, arg.Length - 10);
                    try
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.Load(_settingFile);
                        XmlElement root = doc.DocumentElement;
                        if (root == null)
                            continue;

                        // GetAttribute returns an empty string for a missing attribute, so a
                        // missing Duration fails to parse and the document length stays as it was.
                        // BGTimeOffset below behaves the same way.
                        string durationStr = root.GetAttribute("Duration");
                        double duration = 0.0;
                        if (double.TryParse(durationStr, out duration))
                        {
                            _doc.DocumentLength = duration;
                        }

                        string aspectRatioStr = root.GetAttribute("AspectRatio");
                        if (!String.IsNullOrEmpty(aspectRatioStr))
                        {
                            int aspectRatioInt32 = 0;
                            if (int.TryParse(aspectRatioStr, out aspectRatioInt32))
                            {
                                // Any integer is cast, including values the enum does not name.
                                _doc.AspectRatio = (Api.AspectRatioEnum)aspectRatioInt32;
                            }
                        }

                        string parentHwndStr = root.GetAttribute("ParentWindow");
                        if (!String.IsNullOrEmpty(parentHwndStr))
                        {
                            int hwndInt32 = 0;
                            if (int.TryParse(parentHwndStr, out hwndInt32))
                            {
                                // The handle is read as a 32-bit integer and set as this window's
                                // owner, tying it to the host window.
                                IntPtr hwnd = new IntPtr(hwndInt32);
                                WindowInteropHelper interopHelper = new WindowInteropHelper(this);
                                interopHelper.Owner = hwnd;
                            }
                        }

                        string querySaveStr = root.GetAttribute("bQuerySaveFile");
                        bool bQuerySaveFile = false;
                        // bool.TryParse accepts True or False in any letter case. Both flags are
                        // set so that Save As can later tell what the settings first asked for.
                        if (!String.IsNullOrEmpty(querySaveStr) &&
                            bool.TryParse(querySaveStr, out bQuerySaveFile))
                        {
                            _doc.QuerySaveFile = bQuerySaveFile;
                            _doc.OriginalQuerySaveFile = bQuerySaveFile;
                        }

                        // Missing attributes become empty strings here, never null.
                        _doc.QuerySaveFilter = root.GetAttribute("Filter");
                        _doc.QuerySaveInitialDirectory = root.GetAttribute("InitialDirectory");
                        _doc.QuerySaveFileName = root.GetAttribute("FileName");
                        _doc.OpenFile = root.GetAttribute("OpenFile");
                        _doc.ParentApp = root.GetAttribute("ParentApp");

                        // Load BackgroundOffset and BackgroundSource
                        double bgOffset = 0.0;
                        if (double.TryParse(root.GetAttribute("BGTimeOffset"), out bgOffset))
                        {
                            _doc.BackgroundOffset = bgOffset;
                        }

                        _doc.BackgroundSource = root.GetAttribute("BgDocFile");

                        // Only a case-insensitive match against this one host name shows the File
                        // menu and enables Save As.
                        if (_doc.ParentApp != null &&
                            _doc.ParentApp.ToLower() == "Summit".ToLower())
                        {
                            fileMenu.Visibility = Visibility.Visible;
                            saveAsMenu.IsEnabled = true;
                        }
                    }
                    catch (XmlException)
                    {
                    }
                    catch (System.IO.FileNotFoundException)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// The window handle exists only from SourceInitialized on, so the message hook is added
        /// here.
        /// </summary>
        private void Window_SourceInitialized(object sender, EventArgs e)
        {
            IntPtr handle = (new WindowInteropHelper(this)).Handle;
            HwndSource.FromHwnd(handle).AddHook(new HwndSourceHook(WindowProc));
        }

        /// <summary>
        /// Only WM_GETMINMAXINFO is handled, filled in by the helper from MinWidth and MinHeight;
        /// every other message passes through unhandled.
        /// </summary>
        private IntPtr WindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_GETMINMAXINFO)
            {
                WindowStateHelper.WmGetMinMaxInfo(hwnd, lParam, this.MinWidth, this.MinHeight);
                handled = true;
            }
            return IntPtr.Zero;
        }

      private void CustomWindowBase_Loaded(object sender, RoutedEventArgs e)
      {
	      // Shortcuts are added only if the view model is already the DataContext when the window
	      // loads. Ctrl+Z runs undo, Ctrl+Y runs redo, and Delete runs the delete-title command.
	      ViewModel.Title3DTitlesWindowViewModel vm = (this.DataContext) as ViewModel.Title3DTitlesWindowViewModel;
		 if( vm == null )
			return;

		 this.InputBindings.Add(new KeyBinding(vm.UndoCommand, new KeyGesture(Key.Z, ModifierKeys.Control)));
		 this.InputBindings.Add(new KeyBinding(vm.RedoCommand, new KeyGesture(Key.Y, ModifierKeys.Control)));
		 this.InputBindings.Add(new KeyBinding(vm.Delete3DTitleCommand, new KeyGesture(Key.Delete)));
      }
        //strings_custom_code_end
}
}
