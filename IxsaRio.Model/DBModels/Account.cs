/*
 * Plain data holder for a user name, a password and two boolean flags.
 */
namespace IxsaRio.Model.DBModels
{
    public class Account
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool IsRemember { get; set; }
        public bool IsReadUserProtocol { get; set; }
    }
}
