/*
 * ResourceMapper keeps a settable language name, "English" by default. ResourceFetcher looks up
 * strings by key in the assembly's embedded Strings resource, and its nested classes expose one
 * property per caption key. Each property calls GetString on every access, so a caption reflects
 * the resources at the moment it is read, and a missing key shows its own text in place of a
 * caption.
 */
using System.Resources;

namespace GalneVan.Widgets.BriroNex
{
    /// <summary>
    /// Holds the language the controls are shown in.
    /// </summary>
    internal static class ResourceMapper
    {
        /// <summary>
        /// Only a stored name: ResourceFetcher never reads it, and its lookups use the thread's
        /// current UI culture.
        /// </summary>
        private static string s_selectedLanguage = "English";

        public static string SelectedLanguage
        {
            get { return s_selectedLanguage; }
            set { s_selectedLanguage = value; }
        }
    }

    /// <summary>
    /// Returns the texts of the controls from the strings resource that ships with the library (English).
    /// An unknown key returns the key itself.
    /// </summary>
    internal static class ResourceFetcher
    {
        /// <summary>
        /// Created once, when the class is first used; if no embedded resource has this base name,
        /// the first GetString throws MissingManifestResourceException.
        /// </summary>
        private static readonly ResourceManager s_strings =
            new ResourceManager("GalneVan.Widgets.BriroNex.Properties.Strings", typeof(ResourceFetcher).Assembly);

        /// <summary>
        /// ResourceManager returns null for an unknown key, and that null becomes the key, e.g. a
        /// missing "JOURNAL_LABEL" comes back as "JOURNAL_LABEL"; a null key throws
        /// ArgumentNullException.
        /// </summary>
        public static string GetString(string p_key)
        {
            return s_strings.GetString(p_key) ?? p_key;
        }

        /// <summary>
        /// Gives exactly the same result as GetString.
        /// </summary>
        public static string GetStringValue(string p_key)
        {
            return GetString(p_key);
        }

        /// <summary>
        /// Nothing here is cached: each property performs a fresh lookup on every read.
        /// </summary>
        internal static class AttachmentsGridColDispNames
        {
            public static string SOURCE_FILE_NAME { get { return GetString("ATTACHMENTSGRID_SOURCE_FILE_NAME"); } }
            public static string ATTACHMENT_NAME { get { return GetString("ATTACHMENTSGRID_ATTACHMENT_NAME"); } }
            public static string MAIL_SUBJECT { get { return GetString("ATTACHMENTSGRID_MAIL_SUBJECT"); } }
            public static string ATTACHMENT_SIZE { get { return GetString("ATTACHMENTSGRID_ATTACHMENT_SIZE"); } }
        }

        /// <summary>
        /// DetailContactControl uses these as the captions of its detail lines.
        /// </summary>
        internal static class ContactGridColDispNames
        {
            public static string FULLNAME { get { return GetString("CONTACTGRID_FULLNAME"); } }
            public static string COMPANY { get { return GetString("CONTACTGRID_COMPANY"); } }
            public static string DESIGNATION { get { return GetString("CONTACTGRID_DESIGNATION"); } }
            public static string EMAILADDRESS1 { get { return GetString("CONTACTGRID_EMAILADDRESS1"); } }
            public static string EMAILADDRESS2 { get { return GetString("CONTACTGRID_EMAILADDRESS2"); } }
            public static string EMAILADDRESS3 { get { return GetString("CONTACTGRID_EMAILADDRESS3"); } }
            public static string HOMEPHONE1 { get { return GetString("CONTACTGRID_HOMEPHONE1"); } }
            public static string MOBILEPHONE1 { get { return GetString("CONTACTGRID_MOBILEPHONE1"); } }
            public static string BUSINESSPHONE1 { get { return GetString("CONTACTGRID_BUSINESSPHONE1"); } }
        }

        internal static class EmailHopGridColDispNames
        {
            public static string FROM { get { return GetString("EMAILHOPGRID_FROM"); } }
            public static string HOPIMAGE { get { return GetString("EMAILHOPGRID_HOPIMAGE"); } }
            public static string IMAGEARROW { get { return GetString("EMAILHOPGRID_IMAGEARROW"); } }
            public static string SERVER2 { get { return GetString("EMAILHOPGRID_SERVER2"); } }
            public static string TIME { get { return GetString("EMAILHOPGRID_TIME"); } }
            public static string TO { get { return GetString("EMAILHOPGRID_TO"); } }
        }

        /// <summary>
        /// DetailJournalControl builds its detail label from seven of these captions.
        /// </summary>
        internal static class JournalGridColDispNames
        {
            public static string CHECKITEM { get { return GetString("JOURNALGRID_CHECKITEM"); } }
            public static string ISATTACH { get { return GetString("JOURNALGRID_ISATTACH"); } }
            public static string ENTRYTYPE { get { return GetString("JOURNALGRID_ENTRYTYPE"); } }
            public static string SUBJECT { get { return GetString("JOURNALGRID_SUBJECT"); } }
            public static string START { get { return GetString("JOURNALGRID_START"); } }
            public static string DURATION { get { return GetString("JOURNALGRID_DURATION"); } }
            public static string COMPANY { get { return GetString("JOURNALGRID_COMPANY"); } }
            public static string CONTACTNAME { get { return GetString("JOURNALGRID_CONTACTNAME"); } }
            public static string CATEGORY { get { return GetString("JOURNALGRID_CATEGORY"); } }
            public static string JOURNALID { get { return GetString("JOURNALGRID_JOURNALID"); } }
        }

        internal static class JournalOtherProperty
        {
            public static string JOURNAL_LABEL { get { return GetString("JOURNAL_LABEL"); } }
        }

        /// <summary>
        /// Read like the captions above, so a missing key shows as "UTIL_MSG_PLEASE_ADD_COMMENTS".
        /// </summary>
        internal static class UTIL_MSG
        {
            public static string UTIL_MSG_PLEASE_ADD_COMMENTS { get { return GetString("UTIL_MSG_PLEASE_ADD_COMMENTS"); } }
        }
    }
}
