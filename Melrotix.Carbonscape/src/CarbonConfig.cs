/*
 * Supplies shared category labels and nicknames; every value is constant except OnlineCategory.
 */
namespace Melrotix.Carbonscape
{
    public static class CarbonConfig
    {
        public static string Category { get { return "MELROTIX"; } }
        static public string ConstructCategory { get { return "CarbonSpace"; } }
        public static string ParamCategory { get { return "Param"; } }
        public static string AnalysisCategory { get { return "Analysis"; } }
        /// <summary>
        /// This has no initializer, so it stays null until some code assigns it.
        /// </summary>
        public static string OnlineCategory { get; set; }
        public static string NickName(string nickname) { return $"CS Online {nickname}"; }
    }
}
