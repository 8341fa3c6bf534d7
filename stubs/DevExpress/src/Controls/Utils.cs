// Stand-in for DevExpress.Utils: the helpers, enums and SVG image type the add-in names.
using System;
using System.IO;

namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True,
        False
    }

    public static class Guard
    {
        public static void ArgumentNotNull(object value, string name)
        {
            if (value == null)
            {
                throw new ArgumentNullException(name);
            }
        }
    }

    /// <summary>
    /// Look options of a control; the stand-in keeps them and applies the back color.
    /// </summary>
    public class AppearanceObject
    {
        public System.Drawing.Color BackColor { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public AppearanceObject PageClient => this;
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
    }
}

namespace DevExpress.Utils.Svg
{
    /// <summary>
    /// An SVG image read from a resource; the stand-in draws no SVG.
    /// </summary>
    public class SvgImage
    {
        public SvgImage(Stream stream)
        {
        }
    }
}

namespace DevExpress.Utils.Animation
{
    public enum WaitingAnimatorType
    {
        Ring
    }
}
