namespace Timer.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// The images of the program's tool and status bars, from Properties/Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Timer.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap simulate
        {
            get { return (Bitmap)ResourceManager.GetObject("simulate"); }
        }

        internal static Bitmap writeDevice
        {
            get { return (Bitmap)ResourceManager.GetObject("writeDevice"); }
        }

        internal static Bitmap battery_flash
        {
            get { return (Bitmap)ResourceManager.GetObject("battery_flash"); }
        }
    }
}
