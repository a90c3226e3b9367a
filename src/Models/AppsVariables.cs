using System.Collections.Generic;

namespace MsWPF.Models
{
    /// <summary>
    /// Values shared by the main window and its dialogs: the skip lists of a run, the links the
    /// program opens, and the filter dialogs' last choices, which start at the values their Clear
    /// buttons restore.
    /// </summary>
    public static class AppsVariables
    {
        // Skip lists: addresses containing an entry of lstRestrictedEmails, and subjects
        // containing an entry of lstRestrictedSubjects, make no records.
        public static List<string> lstRestrictedEmails = new List<string>();
        public static List<string> lstRestrictedSubjects = new List<string>();

        // Placeholders: set the program's own pages and support address here.
        public static string UserDashboardUrl = "https://example.com/dashboard";
        public static string RegisterUrl = "https://example.com/register";
        public static string SupportEmail = "support@example.com";

        // Domain tab: Count mode, Top, 25.
        public static int defFilter = 0;
        public static int defCount = 7;
        public static int defName = 0;
        public static string strName = "";
        public static string strValue1 = "25";
        public static string strValue2 = "";

        // User tab: Count mode, Top, 25.
        public static int defFilterUser = 0;
        public static int defCountUser = 7;
        public static int defNameUser = 0;
        public static string strNameUser = "";
        public static string strValueUser1 = "25";
        public static string strValueUser2 = "";

        // Content, subject and date filters: Contains, AND.
        public static int defFilterNumber1 = 0;
        public static int defFilterNumber2 = 0;
        public static bool defFilterOperatorAnd = true;
        public static string strValueNumber1 = "(";
        public static string strValueNumber2 = "";

        // Which filter the last Apply set; only one is in effect at a time.
        public static bool filterDomain;
        public static bool filterUser;
        public static bool filterContent;
        public static string filter = "";

        /// <summary>
        /// Restores the content, subject and date filters' defaults, which those dialogs share, and
        /// marks no content filter as applied.
        /// </summary>
        public static void ClearContentFilter()
        {
            defFilterNumber1 = 0;
            defFilterNumber2 = 0;
            defFilterOperatorAnd = true;
            strValueNumber1 = "(";
            strValueNumber2 = "";
            filterContent = false;
        }
    }
}
