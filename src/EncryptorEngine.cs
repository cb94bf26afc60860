using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace Converter4Video
{
    /// <summary>
    /// The encrypt and decrypt pairs must stay matched: the same salt bytes, the same GetBytes
    /// order (32 bytes for the key, then 16 for the IV) and UTF-16 text via Encoding.Unicode on
    /// both sides. If either side changes, existing ciphertext can no longer be read.
    /// </summary>
    class EncryptorEngine
    {

        /// <summary>
        /// The real encryptor engine uses the Rijndael object to encrypt a data
        /// array passed in as a memory stream.
        /// </summary>
        /// <param name="clearText">Data array to be encrypted</param>
        /// <param name="Key">Byte array to create key</param>
        /// <param name="IV">Byte array to create initialization vector</param>
        /// <returns>Encrypted byte array</returns>
        private static byte[] EncryptString(byte[] clearText, byte[] Key, byte[] IV)
        {
            //Create a Rijndael encryption object and a memory stream.
            //We'll encrypt this using a crypto stream object.
            MemoryStream ms = new MemoryStream();
            // Rijndael.Create defaults to CBC mode with PKCS7 padding, so output is the input
            // rounded up to the next 16 bytes. PKCS7 always pads, so a 5-character string (10
            // bytes) becomes 16 bytes and a 16-byte input becomes 32.
            Rijndael alg = Rijndael.Create();

            //Setup the encryption algorithm with our key and IV
            alg.Key = Key;
            // The key must be 16, 24 or 32 bytes and the IV exactly one 16-byte block; any other
            // length makes these setters throw CryptographicException.
            alg.IV = IV;
            CryptoStream cs = new CryptoStream(ms,
                alg.CreateEncryptor(), CryptoStreamMode.Write);

            //Write the encrypted bytes to the memory stream.
            cs.Write(clearText, 0, clearText.Length);
            // Close flushes the final padded block, so ToArray must come after it or the last
            // block is lost. Closing also closes ms, but MemoryStream.ToArray still works on a
            // closed stream.
            cs.Close();
            byte[] encryptedData = ms.ToArray();
            return encryptedData;
        }

        /// <summary>
        /// This is the exposed function for encrypting a string passed it. Uses a
        /// passed password to create a key and IV using the PasswordDeriveBytes
        /// object. This object implements a standard technique for creating
        /// key and IV data for encryption
        /// </summary>
        /// <param name="clearText">String to be encrypted</param>
        /// <param name="Password">Seed for encryption routine</param>
        /// <returns>Encrypted string</returns>
        public static string EncryptString(string clearText, string Password)
        {
            //First we need to turn the input string into a byte array.
            byte[] clearBytes = System.Text.Encoding.Unicode.GetBytes(clearText);

            //then, we need to turn the password into Key and IV
            //We are using salt to make it harder to guess our key
            //using a dictionary attack-
            //trying to guess a password by enumerating all possible words.
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
                new byte[] {
               0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
               0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00});

            //Now get the key/IV and do the encryption using the
            //function that accepts byte arrays.
            //Using PasswordDeriveBytes object we are first getting
            //32 bytes for the Key
            //(the default Rijndael key length is 256bit = 32bytes)
            //and then 16 bytes for the IV.
            //IV should always be the block size, which is by default
            //16 bytes (128 bit) for Rijndael.
            //If you are using DES/TripleDES/RC2 the block size is
            //8 bytes and so should be the IV size.
            //You can also read KeySize/BlockSize properties off the
            //algorithm to find out the sizes.
            byte[] encryptedData = EncryptString(clearBytes,
                pdb.GetBytes(32), pdb.GetBytes(16));
         // Base64 makes the result safe to store as text: 16 cipher bytes become 24 characters.
         // DecryptString reverses this with FromBase64String, which throws FormatException on text
         // that is not Base64.
         return System.Convert.ToBase64String(encryptedData);
        }

        /// <summary>
        /// The real decryptor engine uses the Rijndael object to decrypt a data
        /// array passed in as a memory stream.
        /// </summary>
        /// <param name="cipherData">Data array to be decrypted</param>
        /// <param name="Key">Byte array to create key</param>
        /// <param name="IV">Byte array to create initialization vector</param>
        /// <returns>Decrypted byte array</returns>
        private static byte[] DecryptString(byte[] cipherData, byte[] Key, byte[] IV)
        {
            //Create a Rijndael encryption object and a memory stream.
            //We'll decrypt this using a crypto stream object.
            MemoryStream ms = new MemoryStream();
            // Must mirror the encryptor's algorithm and default mode and padding, or decryption
            // fails.
            Rijndael alg = Rijndael.Create();

            //Setup the encryption algorithm with our key and IV
            alg.Key = Key;
            alg.IV = IV;
            CryptoStream cs = new CryptoStream(ms,
                alg.CreateDecryptor(), CryptoStreamMode.Write);

            //Write the encrypted bytes to the memory stream.
            cs.Write(cipherData, 0, cipherData.Length);
            // Close processes the last block and strips the padding. A wrong password or altered
            // ciphertext usually throws CryptographicException here rather than returning garbage.
            cs.Close();

            //Get the bytes from the memory stream as an array.
            byte[] decryptedData = ms.ToArray();
            return decryptedData;
        }

        /// <summary>
        /// This is the exposed function for decrypting an encrypted string passed it.
        /// Uses a passed password to create a key and IV using the PasswordDeriveBytes
        /// object. This object implements a standard technique for creating
        /// key and IV data for encryption
        /// </summary>
        /// <param name="cipherText">String to be decrypted</param>
        /// <param name="Password">Seed for decryption routine</param>
        /// <returns>Decrypted string</returns>
        public static string DecryptString(string cipherText, string Password)
        {
            //First we need to turn the input string into a byte array
            byte[] cipherBytes = System.Convert.FromBase64String(cipherText);

            //then, we need to turn the password into Key and IV
            //We are using salt to make it harder to guess our key
            //using a dictionary attack-
            //trying to guess a password by enumerating all possible words.
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
                new byte[] {
               0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
               0x00, 0x00, 0x00, 0x00, 0x00, 0x00});

            //Now get the key/IV and do the decryption using
            //the function that accepts byte arrays.
            //Using PasswordDeriveBytes object we are first
            //getting 32 bytes for the Key
            //(the default Rijndael key length is 256bit = 32bytes)
            //and then 16 bytes for the IV.
            //IV should always be the block size, which is by default
         //16 bytes (128 bit) for Rijndael.
            //If you are using DES/TripleDES/RC2 the block size is
            //8 bytes and so should be the IV size.
            //You can also read KeySize/BlockSize properties off the
            //algorithm to find out the sizes.
            byte[] decryptedData = DecryptString(cipherBytes,
                pdb.GetBytes(32), pdb.GetBytes(16));

            //Now we need to turn the resulting byte array into a string.
            return System.Text.Encoding.Unicode.GetString(decryptedData);
        }
    }
}
