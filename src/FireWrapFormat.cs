using System;
using System.Linq;
using System.Runtime.InteropServices;
namespace DalmeVex.FireWrap
{
    /// <summary>
    /// Common base for fixed and free video formats. Subclasses must supply ToString, and their
    /// text form depends on PrintShortForm.
    /// </summary>
    public abstract class FGFormat
    {
        /// <summary>
        /// Returns the format as string.
        /// </summary>
        public abstract override string ToString();

        /// <summary>
        /// Creates a new instance of the FGFormat.
        /// </summary>
        public FGFormat()
        {
            // New formats print the compact "F0M1" style until a caller switches this off.
            m_PrintShortForm = true;
            // A new format starts as none. Subclass constructors do not set FormatType, so callers
            // must set it themselves.
            m_FormatType = enFormatType.none;
        }
        private Boolean m_PrintShortForm;
        /// <summary>
        /// Gets or set if the short form should be used for the ToString method. Default is true.
        /// </summary>
        public Boolean PrintShortForm
        { get { return m_PrintShortForm; } set { m_PrintShortForm = value; } }

        /// <summary>
        /// Defines the available format types.
        /// </summary>
        public enum enFormatType { 
            /// <summary>
            /// Is a DC1394, Fixed format
            /// </summary>
            @fixed = 0, 
            /// <summary>
            /// Is a DC1394, Free format
            /// </summary>
            free = 1, 
            /// <summary>
            /// not initialized
            /// </summary>
            none = 2 };

        /// <summary>
        /// The stored type is independent of the concrete subclass, so nothing keeps it in step
        /// with whether the object is fixed or free.
        /// </summary>
        private enFormatType m_FormatType;
        /// <summary>
        /// Gets or sets the format type
        /// </summary>
        public enFormatType FormatType
        {
            get { return m_FormatType; }
            set { m_FormatType = value; }
        }

    }
    /// <summary>
    /// Defines and accuires an DC1394 specicfied fixed format. Is derived from FGFormat
    /// </summary>
    public class FGDCAMFixedFormat : FGFormat
    {
        /// <summary>
        /// Returns a value indicating whether this instance is equal to a specified object.
        /// </summary>
        /// <param name="obj">An object to compare to this instance.</param>
        /// <returns>true if obj is an instance of FGFormat and equals the value of this instance; otherwise, false.</returns>
        [return: MarshalAs(UnmanagedType.U1)]public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            FGDCAMFixedFormat p = obj as FGDCAMFixedFormat;
            // Casting to Object forces a reference null test, so any overloaded == operator is
            // never called.
            if ((Object)p == null)
            {
                return false;
            }

            // Equality covers three fields, and any change to it should keep the same three fields
            // in ToString so that equal formats print alike.
            return (m_Format == p.m_Format)
                && (m_Mode == p.m_Mode) 
                && (m_FrameRate == p.m_FrameRate);
        }

        private uint m_Format;
        /// <summary>
        /// Gets or sets the format
        /// </summary>
        public uint Format { get { return m_Format; } set { m_Format = value; } }
        private uint m_Mode;
        /// <summary>
        /// Gets or sets the Mode
        /// </summary>
        public uint Mode { get { return m_Mode; } set { m_Mode = value; } }
        private enFrameRate m_FrameRate;
        /// <summary>
        /// Gets or sets the FrameRate
        /// </summary>
        public enFrameRate FrameRate { get { return m_FrameRate; } set { m_FrameRate = value; } }

        /// <summary>
        /// Returns format, mode and frame rate as string.
        /// </summary>
        /// <returns>Format and mode as string</returns>
        public override string ToString()
        {
            String tmp;
            // Short form gives "F7M0 <rate>", long form gives "Format7Mode0 <rate>". The frame
            // rate is printed by its enum name.
            if (base.PrintShortForm == true)
                tmp = "F" + Format.ToString() + "M" + Mode.ToString() + " " + FrameRate;
            else
                tmp = "Format" + Format.ToString() + "Mode" + Mode.ToString() + " " + FrameRate;
            return tmp;
        }
    }


    /// <summary>
    /// Defines and accuires an DC1394 specicfied free format. Is derived from FGFormat
    /// </summary>
    public class FGDCAMFreeFormat : FGFormat
    {

        /// <summary>
        /// Returns a value indicating whether this instance is equal to a specified object.
        /// </summary>
        /// <param name="obj">An object to compare to this instance.</param>
        /// <returns>true if obj is an instance of FGFormat and equals the value of this instance; otherwise, false.</returns>
        [return: MarshalAs(UnmanagedType.U1)]public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            FGDCAMFreeFormat p = obj as FGDCAMFreeFormat;
            // Reference null test, so no overloaded operator is involved.
            if ((Object)p == null)
            {
                return false;
            }

            return (m_Format == p.m_Format)
                && (m_Mode == p.m_Mode)
                && (m_ColorCode == p.m_ColorCode);
        }

        private uint m_Format;
        /// <summary>
        /// Gets or sets the format
        /// </summary>
        public uint Format { get { return m_Format; } set { m_Format = value; } }
        private uint m_Mode;
        /// <summary>
        /// Gets or sets the Mode
        /// </summary>
        public uint Mode { get { return m_Mode; } set { m_Mode = value; } }
        private enColorMode m_ColorCode;
        /// <summary>
        /// Gets or sets the ColorCode
        /// </summary>
        public enColorMode ColorCode { get { return m_ColorCode; } set { m_ColorCode = value; } }

        /// <summary>
        /// Returns format, mode and color code as string.
        /// </summary>
        /// <returns>Format and mode as string</returns>
        public override string ToString()
        {
            String tmp;
            // With the short form, format 7 and mode 1 print as "F7M1 <colour>", where the colour
            // is its enum name.
            if (base.PrintShortForm == true)
                tmp = "F" + Format.ToString() + "M" + Mode.ToString() + " " + ColorCode;
            else
                tmp = "Format" + Format.ToString() + "Mode" + Mode.ToString() + " " + ColorCode;
            return tmp;
        }
    }
}
