/*
 * Picks the UI culture, starts the extenders and skins, then shows the main window modally and
 * shuts the extenders down once it closes. The culture comes first from a settings file named on
 * the command line, and otherwise from the registry. It is set before anything else, so objects
 * created later on this thread see it.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Threading;
//strings_custom_code_using_start
using System.Xml;
using Microsoft.Win32;
using System.Threading;

//strings_custom_code_using_end

namespace _3DTitles
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        //strings_custom_code_fields_start
        private string ApplicationRegKeyPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\Cyrofen\Summit\3DTitleEditor";
        //strings_custom_code_fields_end

        protected override void OnStartup(StartupEventArgs e)
        {
            InitCulture(e.Args);

            // The extender manager stays alive for the whole modal session, and Shutdown runs only
            // after ShowDialog returns.
            Api.ExtenderManager eManager = new Api.ExtenderManager();
            eManager.Initialize(true);
            SkinPackage.SkinPackageManager.Init();

            Desktop window = new Desktop();
            // The view model wraps the same Document the window owns, so the changes DealArgs
            // makes next are seen through it. Assigning DataContext also fires the window's
            // DataContextChanged handler, which subscribes to the view model's events.
            ViewModel.Title3DTitlesWindowViewModel desktopViewModel = new ViewModel.Title3DTitlesWindowViewModel(window.Document);
            window.DataContext = desktopViewModel;

            window.DealArgs(e.Args);

            window.ShowDialog();
            eManager.Shutdown();
        }

        /// <summary>
        /// Returns true and sets iLan only when a /settings argument names a loadable XML file
        /// whose root LanguageCode attribute parses as an integer. Otherwise iLan is left
        /// untouched.
        /// </summary>
        private bool GetCultureFromArgs(string[] args, ref int iLan)
        {
            if (args == null)
                return false;

            foreach( var arg in args )
            {
                if( arg.StartsWith("/settings") && arg.Length > 9 )
                {
                    // Skips one separator character after the nine-character switch, e.g.
                    // /settings=C:\s.xml yields C:\s.xml.
                    string settingsFile = arg.Substring(10, arg.Length - 10 );
                    // Only malformed XML and a missing file are swallowed, moving on to the next
                    // argument; any other exception propagates out of OnStartup.
                    try
                    {
                        XmlDocument settingsDoc = new XmlDocument();
                        settingsDoc.XmlResolver = null;
                        settingsDoc.Load(settingsFile);
                        XmlElement root = settingsDoc.DocumentElement;
                        if (root == null)
                            continue;
                        string culture = root.GetAttribute("LanguageCode");
                        int culture_int;
                        if (int.TryParse(culture, out culture_int))
                        {
                            iLan = culture_int;
                            return true;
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

            return false;
        }

        private void InitCulture(string[] args)
        {
            int langID = 1033; // en_us

            // Command-line settings win, and the registry is read only when they supply no
            // language.
            if (!GetCultureFromArgs(args, ref langID))
            {
                // GetValue returns null when the key is absent and the empty-string default when
                // the value is absent, and both keep the default. A DWORD arrives as int, and a
                // string value is parsed.
                object langIDObject = Registry.GetValue(ApplicationRegKeyPath, "LanguageID", "");
                if (langIDObject != null && langIDObject is int)
                {
                    langID = (int)langIDObject;
                }
                if (langIDObject != null && langIDObject is string && langIDObject as string != string.Empty)
                {
                    int langIDParsed;
                    if (int.TryParse(langIDObject as string, out langIDParsed))
                    {
                        langID = langIDParsed;
                    }
                }
            }

            // An LCID that CultureInfo does not recognise throws here, before any window exists.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(langID);
        }
    }
}
