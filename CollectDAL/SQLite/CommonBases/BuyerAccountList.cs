/*
 * Row shape for buyer accounts; UpdateStatus calls change Token, LoginStatus and CollectionStatus
 * by Id, and Type filters lookups.
 */
using SQLite;

namespace CollectDAL.SQLite.CommonBases
{
    public class BuyerAccountList
    {
        [PrimaryKey]
        public long Id { get; set; }
        public string BuyerNumber { get; set; }
        public string Uid { get; set; }
        public string Token { get; set; }
        public string LoginStatus { get; set; }
        public string CollectionStatus { get; set; }
        public int SuccessTotal { get; set; } = 0;
        public string Type { get; set; }
    }
}
