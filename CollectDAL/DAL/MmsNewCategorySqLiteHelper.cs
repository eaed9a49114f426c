/*
 * Reads the MmsNewCategory table from the shared common database: all rows, all rows with the
 * newest Id first, or one row for a third- or fourth-level category id.
 */
using System;
using System.Collections.Generic;
using CollectDAL.SQLite.CommonBases;

namespace CollectDAL.DAL
{
    public class MmsNewCategorySqLiteHelper
    {

        public MmsNewCategorySqLiteHelper()
        {
            DB = SqLiteHelper.GetCommon();
        }

        private SqLiteHelper DB { get; }
        private readonly string TableName = "MmsNewCategory";


        public List<MmsNewCategory> ReadFullTable()
        {
            var sql = "select * from " + TableName;
            return DB.Query<MmsNewCategory>(sql);
        }
        public List<MmsNewCategory> ReadFullTableDesc()
        {
            var sql = "select * from " + TableName + " order by id desc";
            return DB.Query<MmsNewCategory>(sql);
        }
        public MmsNewCategory GetPddCatNameById(int pddCatId)
        {
            MmsNewCategory result = null;
            try
            {
                // Matches either level; e.g. 900 finds rows with CatId3=900 or CatId4=900, and
                // order by Id desc puts the highest Id first, which is the row returned.
                var query = $"select * from {TableName} where CatId3={pddCatId} or CatId4={pddCatId} order by Id desc";
                result = DB.FindWithQuery<MmsNewCategory>(query);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                // Unlike the other lookups, errors are printed and then rethrown to the caller.
                throw;
            }

            return result;
        }

    }

}
