using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace EasyWinOpt
{
  /// <summary>
  /// The licence: a key kept in EasyWinOpt.lic in the exe folder. A key is the expiry date
  /// (yyyy-MM-dd), ":", and the Base64 RSA signature (SHA-256, PKCS#1) of that date text.
  /// </summary>
  public class Lic
  {
    /// <summary>
    /// The public half of the key pair that signs the licence keys.
    /// </summary>
    private const string PUBLIC_KEY = "<RSAKeyValue><Modulus>pMRXIg8J//6R3QAV6ZcEK2U9Wim8SPZu0p35yV67/1fSDrJP4muxYvxq1uAiNfd1KDUPugmBHUFZtwbsPxPSyoWZGzWhuj9DuYCC7FYi3CdlLuJyZUt0mGUcdRIptybe0MMjG+rmoQfHXn49zZW4d/aP49RCQjjcvINlViAArwF8K/kEO0TkMJiOGA2IUfIjz1TqvbdxC9xu7VmgQWxQmZcF8wnKCQAzC0eRubu4owRsRJWxMqbFNJ1E6AAHPnWNtzYJi4/lc6QkyEe9Snq5LTHiB+JRN27YF3ZxaLdGOhkfx4pXNukuwI+lLkmGI9B5wIhZWRKzfR7+Ox5tkfGaVQ==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

    private string m_sLicFile;

    /// <summary>
    /// Default constructor.
    /// </summary>
    public Lic()
    {
      //The licence file lies next to the exe file
      m_sLicFile = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\EasyWinOpt.lic";
    }//Lic=========================================================================

    /// <summary>
    /// Checks the stored licence.
    /// </summary>
    /// <returns>False when the licence file is missing, its key is not valid or has expired.</returns>
    public bool OK()
    {
      if (!File.Exists(m_sLicFile)) return false;
      return CheckKey(File.ReadAllText(m_sLicFile)) == "OK";
    }//OK==========================================================================

    /// <summary>
    /// Checks a licence key.
    /// </summary>
    /// <returns>"OK" or error text.</returns>
    public static string CheckKey(string Key)
    {
      DateTime Expiry;
      string[] Parts = Key.Trim().Split(':');
      if (Parts.Length != 2 || !DateTime.TryParseExact(Parts[0], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out Expiry))
        return "The Licence Key is not valid.";
      try
      {
        using (RSACryptoServiceProvider RSA = new RSACryptoServiceProvider())
        {
          RSA.FromXmlString(PUBLIC_KEY);
          if (!RSA.VerifyData(Encoding.ASCII.GetBytes(Parts[0]), "SHA256", Convert.FromBase64String(Parts[1])))
            return "The Licence Key is not valid.";
        }
      }
      catch (Exception ex)
      {
        return "The Licence Key is not valid.\n" + ex.Message;
      }
      // The key is valid through its expiry date.
      if (Expiry < DateTime.Today) return "The Licence Key expired on " + Parts[0] + ".";
      return "OK";
    }//CheckKey====================================================================
  }//Lic
}//EasyWinOpt
