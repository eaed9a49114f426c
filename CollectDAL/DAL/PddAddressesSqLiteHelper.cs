/*
 * Reads PDDAddresses rows from a database file chosen by name, Data.db by default, through the
 * cached GetData connection.
 */
using System.Collections.Generic;
using CollectDAL.SQLite.CommonBases;

namespace CollectDAL.DAL
{
    public class PddAddressesSqLiteHelper
    {
        public PddAddressesSqLiteHelper(string dbPath = "Data")
        {
            // Passing another name replaces the shared cached Data connection.
            Db = SqLiteHelper.GetData(dbPath);
        }
        private SqLiteHelper Db { get; }
        private readonly string TableName = "PDDAddresses";


        public List<PDDAddresses> ReadFullTable()
        {
            var sql = "select * from " + TableName + ";";
            return Db.Query<PDDAddresses>(sql);
        }
        public List<PDDAddresses> GetRegionTypeList(string regionType)
        {
            var sql = "select * from " + TableName + " where RegionType=?;";
            // regionType is bound to the placeholder; no match gives an empty list.
            return Db.Query<PDDAddresses>(sql, regionType);
        }
    }

}
