using IxsaRio.Model.Services;
using Stylet;

namespace IxsaRio.Model.DBModels
{
    /// <summary>
    /// Config object with a list of accounts and a last account; isEncrypt returns true, so
    /// ConfigSerivce stores it AES-encrypted.
    /// </summary>
    public class HistoryLoginAccount : IConfig
    {
        public bool isEncrypt { get { return true; } }
        public BindableCollection<Account> Accounts { get; set; }
        public Account LastAccount { get; set; }
    }
}
