/*
 * Process-wide names choosing which SQLite files the helpers open.
 */
namespace CollectDAL
{
    public static class CollectDalGlobal
    {
        public static string UserName { get; set; }
        public static string CommonDbName { get; set; } = "Common";
    }
}
