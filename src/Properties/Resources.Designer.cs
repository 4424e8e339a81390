namespace Galrivik.VPN.UI.Properties
{
    /// <summary>
    /// A strongly-typed resource class for the images in Resources.resx. The flags of the other
    /// countries are read by name through ResourceManager.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Galrivik.VPN.UI.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Icon syst_off
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("syst_off"); }
        }

        internal static global::System.Drawing.Icon syst_on
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("syst_on"); }
        }

        internal static global::System.Drawing.Bitmap close
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("close"); }
        }

        internal static global::System.Drawing.Bitmap close_on
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("close_on"); }
        }

        internal static global::System.Drawing.Bitmap dralator
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("dralator"); }
        }

        internal static global::System.Drawing.Bitmap icon
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon"); }
        }

        internal static global::System.Drawing.Bitmap locations_open
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("locations_open"); }
        }

        internal static global::System.Drawing.Bitmap minimize
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("minimize"); }
        }

        internal static global::System.Drawing.Bitmap minimize_on
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("minimize_on"); }
        }

        internal static global::System.Drawing.Bitmap open_on
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("open_on"); }
        }

        internal static global::System.Drawing.Bitmap settings
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("settings"); }
        }

        internal static global::System.Drawing.Bitmap settings_on
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("settings_on"); }
        }

        internal static global::System.Drawing.Bitmap tray_icon
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("tray_icon"); }
        }

        internal static global::System.Drawing.Bitmap us
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("us"); }
        }

        internal static global::System.Drawing.Bitmap _in
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("in"); }
        }

        internal static global::System.Drawing.Bitmap _do
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("do"); }
        }

        internal static global::System.Drawing.Bitmap _is
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("is"); }
        }

        internal static global::System.Drawing.Bitmap _as
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("as"); }
        }
    }
}
