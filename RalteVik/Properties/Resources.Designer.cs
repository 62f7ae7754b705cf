//------------------------------------------------------------------------------
// Strongly typed access to Properties/Resources.resx.
//------------------------------------------------------------------------------

namespace RalteVik.Properties
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("RalteVik.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap Main_Image
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Main_Image", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Select_Files
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Select_Files", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Select_Folder
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Select_Folder", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap back3
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("back3", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap file
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("file", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap folder
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("folder", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap help_content
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("help_content", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap About_us
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("About_us", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap chkprerequisite
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("chkprerequisite", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Complete
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Complete", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Failed
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Failed", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Stop_process
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Stop_process", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Processing_bar
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Processing_bar", resourceCulture))); }
        }

        internal static string MBOX_Reader_Filters
        {
            get { return ResourceManager.GetString("MBOX_Reader_Filters", resourceCulture); }
        }

        internal static string MBOX_Reader_Filter_Name
        {
            get { return ResourceManager.GetString("MBOX_Reader_Filter_Name", resourceCulture); }
        }

        internal static string EML_Reader_Filters
        {
            get { return ResourceManager.GetString("EML_Reader_Filters", resourceCulture); }
        }

        internal static string EML_Reader_Filter_Name
        {
            get { return ResourceManager.GetString("EML_Reader_Filter_Name", resourceCulture); }
        }

        internal static string MSG_Reader_Filters
        {
            get { return ResourceManager.GetString("MSG_Reader_Filters", resourceCulture); }
        }

        internal static string MSG_Reader_Filter_Name
        {
            get { return ResourceManager.GetString("MSG_Reader_Filter_Name", resourceCulture); }
        }

        internal static string DBX_Reader_Filters
        {
            get { return ResourceManager.GetString("DBX_Reader_Filters", resourceCulture); }
        }

        internal static string DBX_Reader_Filter_Name
        {
            get { return ResourceManager.GetString("DBX_Reader_Filter_Name", resourceCulture); }
        }

        internal static string DXL_Reader_Filters
        {
            get { return ResourceManager.GetString("DXL_Reader_Filters", resourceCulture); }
        }

        internal static string DXL_Reader_Filter_Name
        {
            get { return ResourceManager.GetString("DXL_Reader_Filter_Name", resourceCulture); }
        }

        internal static string OST_Reader_Filters
        {
            get { return ResourceManager.GetString("OST_Reader_Filters", resourceCulture); }
        }

        internal static string OST_Reader_Filter_Name
        {
            get { return ResourceManager.GetString("OST_Reader_Filter_Name", resourceCulture); }
        }

        internal static string NSF_Reader_Filters
        {
            get { return ResourceManager.GetString("NSF_Reader_Filters", resourceCulture); }
        }

        internal static string NSF_Reader_Filter_Name
        {
            get { return ResourceManager.GetString("NSF_Reader_Filter_Name", resourceCulture); }
        }

        internal static string EDB_Reader_Filters
        {
            get { return ResourceManager.GetString("EDB_Reader_Filters", resourceCulture); }
        }

        internal static string EDB_Reader_Filter_Name
        {
            get { return ResourceManager.GetString("EDB_Reader_Filter_Name", resourceCulture); }
        }

        internal static string PSTWriter_Filters
        {
            get { return ResourceManager.GetString("PSTWriter_Filters", resourceCulture); }
        }

        internal static string PSTWriter_Filter_Name
        {
            get { return ResourceManager.GetString("PSTWriter_Filter_Name", resourceCulture); }
        }

        internal static string str_drive_full
        {
            get { return ResourceManager.GetString("str_drive_full", resourceCulture); }
        }

        internal static string Reader
        {
            get { return ResourceManager.GetString("Reader", resourceCulture); }
        }

        internal static string Writer
        {
            get { return ResourceManager.GetString("Writer", resourceCulture); }
        }
    }
}
