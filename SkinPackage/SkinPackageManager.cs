using System;
using System.Threading;
using System.Windows;

namespace SkinPackage
{
    public static class SkinPackageManager
    {
        /// <summary>
        /// Adds the interface strings of the current UI culture to the application's resources;
        /// a culture without its own strings gets en-US.
        /// </summary>
        public static void Init()
        {
            string language = "en-US";
            if (Thread.CurrentThread.CurrentUICulture.Name == "zh-CN")
            {
                language = "zh-CN";
            }

            ResourceDictionary strings = new ResourceDictionary();
            strings.Source = new Uri("pack://application:,,,/3D_SkinPackage;component/Languages/" + language + ".xaml");
            Application.Current.Resources.MergedDictionaries.Add(strings);
        }
    }
}
