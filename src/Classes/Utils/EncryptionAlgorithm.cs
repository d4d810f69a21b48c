/*
 * Choices among four symmetric ciphers; a default-initialized value is DES.
 */
namespace TorsaBex.Classes.Utils
{
    public enum EncryptionAlgorithm
    {
        DES,
        Rc2,
        Rijndael,
        TripleDes
    }
}
