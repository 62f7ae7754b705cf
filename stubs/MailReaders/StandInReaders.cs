// Plain stand-ins for the DBX, DXL, OST, NSF and EDB reader plug-ins. No served package reads
// these formats, and a reader for any of them would outgrow everything that calls it: each
// stand-in only opens the given file (a folder, for DXL, which lists folders as sources), reports
// the mailbox and one folder named after it, and reads no items from it. Scan returns false for
// a file it cannot open.
using System.IO;
using TORTEZA.MailExaminerCommon;
using TORTEZA.SysMessagingItems;

namespace TORTEZA.MailReaders
{
    public abstract class StandInReader : ReaderBase
    {
        protected StandInReader(CreateParam p_objCreateParam, string p_strId) : base(p_objCreateParam, p_strId) { }

        protected override string Open()
        {
            if (!Directory.Exists(SourcePath))
                File.OpenRead(SourcePath).Dispose();
            string name = Path.GetFileNameWithoutExtension(SourcePath.TrimEnd('/', '\\'));
            AddFolder(SourcePath, string.Empty, name, "\\" + name, name);
            return name;
        }

        protected override GenericMessageItem ReadItem(SourceFolder p_folder, object p_item)
        {
            throw new InvalidDataException("The stand-in reads no items.");
        }
    }

    public class DbxReader : StandInReader
    {
        public DbxReader(CreateParam p_objCreateParam, string p_strId) : base(p_objCreateParam, p_strId) { }
    }

    public class DxlReader : StandInReader
    {
        public DxlReader(CreateParam p_objCreateParam, string p_strId) : base(p_objCreateParam, p_strId) { }
    }

    public class OstReader : StandInReader
    {
        public OstReader(CreateParam p_objCreateParam, string p_strId) : base(p_objCreateParam, p_strId) { }
    }

    public class NsfReader : StandInReader
    {
        public NsfReader(CreateParam p_objCreateParam, string p_strId) : base(p_objCreateParam, p_strId) { }
    }

    public class EdbReader : StandInReader
    {
        public EdbReader(CreateParam p_objCreateParam, string p_strId) : base(p_objCreateParam, p_strId) { }
    }
}
