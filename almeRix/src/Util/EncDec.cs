/*
 * Wraps Rijndael encryption and decryption for byte arrays, strings and files. The overloads that
 * take a Key and IV do the actual work by writing through a CryptoStream into a MemoryStream. The
 * password overloads derive a 32-byte key and then a 16-byte IV with PasswordDeriveBytes and a
 * fixed salt, so the same password always re-creates the same key and IV. Data encrypted by one
 * overload can therefore be decrypted by the matching one with that password. The string overloads
 * add UTF-16 conversion and Base64, and the file overloads stream through a 4096-byte buffer.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace almeRix.Util
{
    /// <summary>
    /// Holds only static helpers and no shared state; every call builds its own algorithm instance
    /// and streams.
    /// </summary>
    class EncDec
    {
        /// <summary>
        /// Encrypts a Byte array.
        /// </summary>
        /// <param name="clearData">The byte array to be encrypted.</param>
        /// <param name="Key">The key to encrypt the byte array with.</param>
        /// <param name="IV">The initialization vector to encrypt the byte array with.</param>
        /// <returns>An encrypted byte array.</returns>
        internal static byte[] Encrypt(byte[] clearData, byte[] Key, byte[] IV)
        {
            //	Create a MemoryStream that is going to accept the
            //	encrypted bytes 
            MemoryStream ms = new MemoryStream();

            //	Create a symmetric algorithm. 
            //	We are going to use Rijndael because it is strong and
            //	available on all platforms. 
            Rijndael alg = Rijndael.Create();

            //	Now set the key and the IV. 
            //	We need the IV (Initialization Vector) because
            //	the algorithm is operating in its default 
            //	mode called CBC (Cipher Block Chaining).
            //	The IV is XORed with the first block 
            //	of the data before it is encrypted, and then each
            //	encrypted block is XORed with the 
            //	following block of plaintext.
            //	This is done to make encryption more secure. 
            //	There is also a mode called ECB which does not need an IV,
            //	but it is much less secure. 
            alg.Key = Key;
            // The key must be 16, 24 or 32 bytes and the IV 16 bytes for the default block size,
            // or these setters throw CryptographicException. The default padding is PKCS7.
            alg.IV = IV;

            //	Create a CryptoStream through which we are going to be
            //	pumping our data. 
            //	CryptoStreamMode.Write means that we are going to be
            //	writing data to the stream 
            //	and the output will be written in the MemoryStream
            //	we have provided. 
            CryptoStream cs = new CryptoStream(ms,
                alg.CreateEncryptor(), CryptoStreamMode.Write);

            //	Write the data and make it do the encryption 
            cs.Write(clearData, 0, clearData.Length);

            // Close the crypto stream (or do FlushFinalBlock). 
            // This will tell it that we have done our Encryption and
            // there is no more data coming in, 
            // and it is now a good time to apply the padding and
            // finalize the encryption process.
            cs.Close();

            // Now get the encrypted data from the MemoryStream.
            // Some people make a mistake of using GetBuffer() here,
            // which is not the right way. 
            byte[] encryptedData = ms.ToArray();

            // Because of the padding, the output length is rounded up to the next multiple of 16,
            // so 20 input bytes give 32 and exactly 32 give 48.
            return encryptedData;
        }

        /// <summary>
        /// Encrypts a string.
        /// </summary>
        /// <param name="clearText">The string to be encrypted.</param>
        /// <param name="Password">The password to encrypt the string with.</param>
        /// <returns>An encrypted string.</returns>
        internal static string Encrypt(string clearText, string Password)
        {
            // Encoding.Unicode uses two bytes per character, so a 10-character string becomes 20
            // bytes, then 32 encrypted bytes, then 44 Base64 characters. A null clearText makes
            // GetBytes throw, which the general handler logs before returning null. C# evaluates
            // the two GetBytes arguments left to right, which keeps the key-then-IV order that
            // Decrypt relies on.
            try
            {
                // First we need to turn the input string into a byte array. 
                byte[] clearBytes =
                    System.Text.Encoding.Unicode.GetBytes(clearText);

                // Then, we need to turn the password into Key and IV 
                // We are using salt to make it harder to guess our key
                // using a dictionary attack -
                // trying to guess a password by enumerating all possible words. 
                PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
                    new byte[] {0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07,
                        0x08, 0x09, 0x0a, 0x0b, 0x0c, 0x0d});

                // Now get the key/IV and do the encryption using the
                // function that accepts byte arrays. 
                // Using PasswordDeriveBytes object we are first getting
                // 32 bytes for the Key 
                // (the default Rijndael key length is 256bit = 32bytes)
                // and then 16 bytes for the IV. 
                // IV should always be the block size, which is by
                // default 16 bytes (128 bit) for Rijndael. 
                // If you are using DES/TripleDES/RC2 the block size is
                // 8 bytes and so should be the IV size.
                // You can also read KeySize/BlockSize properties off
                // the algorithm to find out the sizes. 
                byte[] encryptedData = Encrypt(clearBytes,
                    pdb.GetBytes(32), pdb.GetBytes(16));

                // Now we need to turn the resulting byte array into a string. 
                // A common mistake would be to use an Encoding class for that.
                // It does not work 
                // because not all byte values can be represented by characters. 
                // We are going to be using Base64 encoding that is designed
                // exactly for what we are 
                // trying to do. 
                return Convert.ToBase64String(encryptedData);
            }
            catch (CryptographicException ex)
            {

                // Both handlers log the same way and fall through to return null, so callers
                // cannot tell the kinds of failure apart.
                SimpleLogger.Log("Error encrypting: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Error encrypting: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }

            // Null is the only failure signal this overload gives.
            return null;

        }

        /// <summary>
        /// Encrypts a byte array.
        /// </summary>
        /// <param name="clearData">The byte array to be encrypted.</param>
        /// <param name="Password">The password to use to encrypt the byte array.</param>
        /// <returns>An encrypted byte array.</returns>
        internal static byte[] Encrypt(byte[] clearData, string Password)
        {
            // We need to turn the password into Key and IV.
            // We are using salt to make it harder to guess our key
            // using a dictionary attack -
            // trying to guess a password by enumerating all possible words. 
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
                new byte[] {0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07,
                    0x08, 0x09, 0x0a, 0x0b, 0x0c, 0x0d});

            // Now get the key/IV and do the encryption using the function
            // that accepts byte arrays.
            // Using PasswordDeriveBytes object we are first getting 32 bytes for
            // the Key 
            // (the default Rijndael key length is 256bit = 32bytes) and then 16
            // bytes for the IV. 
            // IV should always be the block size, which is by default 16 bytes
            // (128 bit) for Rijndael. 
            // If you are using DES/TripleDES/RC2 the block size is 8 bytes and
            // so should be the IV size.
            // You can also read KeySize/BlockSize properties off the algorithm
            // to find out the sizes. 
            return Encrypt(clearData, pdb.GetBytes(32), pdb.GetBytes(16));
        }

        /// <summary>  
        /// Encrypts a file.
        /// </summary>
        /// <param name="fileIn">The path to the file to encrypt.</param>
        /// <param name="fileOut">The path to save the encrypted output file.</param>
        /// <param name="Password">The password to use to encrypt the input file.</param>
        internal static void Encrypt(string fileIn,
                    string fileOut, string Password)
        {
            // First we are going to open the file streams 
            FileStream fsIn = new FileStream(fileIn,
                FileMode.Open, FileAccess.Read);
            // The input is opened first, so a missing input file throws before the output file is
            // created or truncated.
            FileStream fsOut = new FileStream(fileOut,
                FileMode.Create, FileAccess.Write);

            // Then we are going to derive a Key and an IV from the Password 
            // and create an algorithm 
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
                new byte[] {0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07,
                    0x08, 0x09, 0x0a, 0x0b, 0x0c, 0x0d});
            Rijndael alg = Rijndael.Create();

            // The key and IV are derived exactly as in the other password overloads. A file
            // written here can be read back by Decrypt(fileIn, fileOut, Password), or by passing
            // its bytes to Decrypt(byte[], string) with the same password.
            alg.Key = pdb.GetBytes(32);
            alg.IV = pdb.GetBytes(16);

            CryptoStream cs = new CryptoStream(fsOut,
                alg.CreateEncryptor(), CryptoStreamMode.Write);

            // Now will will initialize a buffer and will be processing
            // the input file in chunks.
            // This is done to avoid reading the whole file (which can
            // be huge) into memory. 
            int bufferLen = 4096;
            byte[] buffer = new byte[bufferLen];
            int bytesRead;

            // The final pass reads 0 bytes and writes nothing, then ends the loop. An empty input
            // file therefore yields 16 bytes of output, which is one block of padding.
            do
            {
                // read a chunk of data from the input file 
                bytesRead = fsIn.Read(buffer, 0, bufferLen);

                // encrypt it 
                cs.Write(buffer, 0, bytesRead);
            } while (bytesRead != 0);

            // close everything 
            cs.Close(); // this will also close the unrelying fsOut stream 
            // Closing the crypto stream earlier flushed the last padded block into fsOut.
            fsIn.Close();
        }

        /// <summary>
        /// Decrypts a byte array.
        /// </summary>
        /// <param name="cipherData">The byte array to decrypt.</param>
        /// <param name="Key">The key to use to decrypt the byte array.</param>
        /// <param name="IV">The initialization vector to use to decrypt the byte
        /// array.</param>
        /// <returns>An decrypted byte array.</returns>
        internal static byte[] Decrypt(byte[] cipherData,
                                    byte[] Key, byte[] IV)
        {
            // Create a MemoryStream that is going to accept the
            // decrypted bytes 
            MemoryStream ms = new MemoryStream();

            // Create a symmetric algorithm.
            // We are going to use Rijndael because it is strong and
            // available on all platforms.
            Rijndael alg = Rijndael.Create();

            // Now set the key and the IV. 
            // We need the IV (Initialization Vector) because the algorithm
            // is operating in its default 
            // mode called CBC (Cipher Block Chaining). The IV is XORed with
            // the first block 
            // of the data after it is decrypted, and then each decrypted
            // block is XORed with the previous 
            // cipher block. This is done to make encryption more secure. 
            // There is also a mode called ECB which does not need an IV,
            // but it is much less secure. 
            alg.Key = Key;
            // The key and IV must be the ones used to encrypt. Any other pair yields garbled
            // output or a CryptographicException when the stream is closed.
            alg.IV = IV;

            // Create a CryptoStream through which we are going to be
            // pumping our data. 
            // CryptoStreamMode.Write means that we are going to be
            // writing data to the stream 
            // and the output will be written in the MemoryStream
            // we have provided. 
            CryptoStream cs = new CryptoStream(ms,
                alg.CreateDecryptor(), CryptoStreamMode.Write);

            // Write the data and make it do the decryption 
            cs.Write(cipherData, 0, cipherData.Length);

            // Close the crypto stream (or do FlushFinalBlock). 
            // This will tell it that we have done our decryption
            // and there is no more data coming in, 
            // and it is now a good time to remove the padding
            // and finalize the decryption process.
            cs.Close();

            // Now get the decrypted data from the MemoryStream. 
            // Some people make a mistake of using GetBuffer() here,
            // which is not the right way. 
            byte[] decryptedData = ms.ToArray();

            // The padding has been removed, so a 32-byte ciphertext made from 20 bytes comes back
            // as those 20 bytes.
            return decryptedData;
        }

        /// <summary>
        /// Decrypts a string.
        /// </summary>
        /// <param name="cipherText">The string to decrypt.</param>
        /// <param name="Password">The password to use to decrypt the string.</param>
        /// <returns>An decrypted string.</returns>
        internal static string Decrypt(string cipherText, string Password)
        {
            // Invalid Base64 raises FormatException, which reaches the general handler, and a
            // wrong password usually reaches the CryptographicException handler. Both return null.
            // The result is decoded as UTF-16, matching Encrypt(string, string): 44 Base64
            // characters give 32 bytes, then 20 bytes, then 10 characters.
            try
            {
                // First we need to turn the input string into a byte array. 
                byte[] cipherBytes = Convert.FromBase64String(cipherText);

                // Then, we need to turn the password into Key and IV 
                // We are using salt to make it harder to guess our key using
                // a dictionary attack - 
                // trying to guess a password by enumerating all possible
                // words. 
                PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
                    new byte[] {0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07,
                        0x08, 0x09, 0x0a, 0x0b, 0x0c, 0x0d});

                // Now get the key/IV and do the decryption using the
                // function that accepts byte arrays. 
                // Using PasswordDeriveBytes object we are first getting 32
                // bytes for the Key 
                // (the default Rijndael key length is 256bit = 32bytes) and
                // then 16 bytes for the IV. 
                // IV should always be the block size, which is by default 16
                // bytes (128 bit) for Rijndael. 
                // If you are using DES/TripleDES/RC2 the block size is 8 bytes
                // and so should be the IV size.
                // You can also read KeySize/BlockSize properties off the
                // algorithm to find out the sizes. 
                byte[] decryptedData = Decrypt(cipherBytes,
                    pdb.GetBytes(32), pdb.GetBytes(16));

                // Now we need to turn the resulting byte array into a string. 
                return System.Text.Encoding.Unicode.GetString(decryptedData);
            }
            catch (CryptographicException ex)
            {
                // Logs the same way as the general handler below, so both failures end in the same
                // null result.
                SimpleLogger.Log("Error decrypting: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Error decrypting: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }

            // Null is the only failure signal; callers must check for it before using the text.
            return null;
        }

        /// <summary>
        /// Decrypts a byte array.
        /// </summary>
        /// <param name="cipherData">The byte array to decrypt.</param>
        /// <param name="Password">The password to use to decrypt the byte array.</param>
        /// <returns>An decrypted byte array.</returns>
        internal static byte[] Decrypt(byte[] cipherData, string Password)
        {
            // We need to turn the password into Key and IV. 
            // We are using salt to make it harder to guess our key using
            // a dictionary attack - 
            // trying to guess a password by enumerating all possible words. 
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
                new byte[] {0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07,
                    0x08, 0x09, 0x0a, 0x0b, 0x0c, 0x0d});

            // Now get the key/IV and do the Decryption using 
            // the function that accepts byte arrays.
            // Using PasswordDeriveBytes object we are first getting
            // 32 bytes for the Key 
            // (the default Rijndael key length is 256bit = 32bytes)
            // and then 16 bytes for the IV. 
            // IV should always be the block size, which is by default
            // 16 bytes (128 bit) for Rijndael. 
            // If you are using DES/TripleDES/RC2 the block size is
            // 8 bytes and so should be the IV size.
            // You can also read KeySize/BlockSize properties off the
            // algorithm to find out the sizes. 
            return Decrypt(cipherData, pdb.GetBytes(32), pdb.GetBytes(16));
        }

        /// <summary>
        /// Decrypts a file.
        /// </summary>
        /// <param name="fileIn">The path to the input file.</param>
        /// <param name="fileOut">The output file.</param>
        /// <param name="Password">The password to use to decrypt the input file.</param>
        internal static void Decrypt(string fileIn,
                    string fileOut, string Password)
        {
            // First we are going to open the file streams 
            FileStream fsIn = new FileStream(fileIn,
                FileMode.Open, FileAccess.Read);
            // As with encryption, a missing input throws before the output file is created or
            // truncated.
            FileStream fsOut = new FileStream(fileOut,
                FileMode.Create, FileAccess.Write);

            // Then we are going to derive a Key and an IV from
            // the Password and create an algorithm 
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
                new byte[] {0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07,
                    0x08, 0x09, 0x0a, 0x0b, 0x0c, 0x0d});
            Rijndael alg = Rijndael.Create();

            // The key and IV must be requested in the same order as on the encrypting side, key
            // first and then IV, or the stream will not decrypt.
            alg.Key = pdb.GetBytes(32);
            alg.IV = pdb.GetBytes(16);

            // The input length must be a whole number of 16-byte blocks, or closing this stream
            // throws CryptographicException.
            CryptoStream cs = new CryptoStream(fsOut,
                alg.CreateDecryptor(), CryptoStreamMode.Write);

            // Now will will initialize a buffer and will be
            // processing the input file in chunks. 
            // This is done to avoid reading the whole file
            // (which can be huge) into memory. 
            int bufferLen = 4096;
            byte[] buffer = new byte[bufferLen];
            int bytesRead;

            // As with encryption, the last pass writes 0 bytes, and the padding is removed only
            // when the crypto stream is closed.
            do
            {
                // read a chunk of data from the input file 
                bytesRead = fsIn.Read(buffer, 0, bufferLen);

                // Decrypt it 
                cs.Write(buffer, 0, bytesRead);
            } while (bytesRead != 0);

            // close everything 
            cs.Close(); // this will also close the unrelying
            // fsOut stream 
            fsIn.Close();
        }
    }
}
