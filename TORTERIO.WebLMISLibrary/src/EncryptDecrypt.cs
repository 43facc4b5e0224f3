using TORTERIO.WebLMISLibrary;

namespace PdeClassLibrary
{
    /// <summary>
    /// The pages' name for the library's query-string cipher: the same logic as clsForms.EncryptData/DecryptString
    /// (its passphrase is always hashed, so useHashing is true for every caller).
    /// </summary>
    public class EncryptDecrypt
    {
        private readonly clsForms forms = new clsForms();

        public string Encrypt(string toEncrypt, bool useHashing)
        {
            return forms.EncryptData(toEncrypt);
        }

        public string Decrypt(string cipherString, bool useHashing)
        {
            return forms.DecryptString(cipherString);
        }
    }
}
