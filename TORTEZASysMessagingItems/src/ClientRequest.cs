/*
 * Defines the fixed request command names; every value starts with a colon.
 */
namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// Holds only const strings, which C# copies into calling code at build time, so callers must
    /// be rebuilt after any value changes.
    /// </summary>
    public class ClientRequest
    {
        public const string INDEX = ":INDEX";

        public const string RESET = ":ResetVariables";

        public const string LOAD_DLL = ":LoadDll";

        public const string SEARCH = ":Search";

        public const string CREATE = ":CreateInstance";

        public const string IS_INSTANTIATED = ":IsSearchObjectInstantiated";

        public const string GETLIST_OF_FIELDS = ":GetListOfFieldsForIndexing";

        public const string GETLIST_FROM_XML = ":GetDllNameAndCategoryFromXmlFile";

        public const string PARAMS = ":PARAMS";
    }
}
