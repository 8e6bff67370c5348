/*
 * Builds a machine fingerprint from WMI hardware data and checks for a registration code in the
 * local machine registry. GetSerialCode calls the three hardware getters, which fill the Cpu,
 * HardDisk and MacCard fields that it then joins and hashes. CheckIsReg reads the stored code
 * through ReadFromRegEdit, decrypts its last dash-separated segment with the DES routine, and
 * compares the result with the version field. The static xxx flag keeps the outcome of the last
 * check.
 */
using System;
using System.Text;
using System.Management;
using System.Security.Cryptography;
using System.IO;

using Microsoft.Win32;


public class CReg
{
    public static string version = "1.4";
    public static string BigVersion = "1";
    /// <summary>
    /// Set by CheckIsReg to its latest result.
    /// </summary>
    public static bool xxx = false;
    /// <summary>
    /// When true, CheckIsReg reports registered without reading the registry.
    /// </summary>
    public static bool RegDog = false;
    private const string cDbkey = @"A02cP49|I*:x";
    private const string cIni = @"-Y3 8%^!5-X5";

    public string SerialCode = "";
    public string Cpu = "";
    public string HardDisk = "";
    public string MacCard = "";

    public string eCpu = "";
    public string eHardDisk = "";
    public string eMacCard = "";

    public CReg()
    {
    }

    public void GetVersion()
    {
    }
    /// <summary>
    /// Returns false on an empty code or on any failure in decrypting or parsing. If decryption
    /// fails, DecryptString returns its input, so Convert.ToDecimal usually throws and the catch
    /// leaves isReg false.
    /// </summary>
    public bool CheckIsReg()
    {
        if (RegDog)
        {
            xxx = true;
            return true;
        }
        bool isReg = false;
        string regCode = ReadFromRegEdit();
        if (regCode.Length > 0)
        {
            try
            {
                string[] tem = regCode.Split('-');
                // The segment after the last dash is Base64 with '|' in place of '=', so padding
                // is restored before decrypting.
                string v = DecryptString(tem[tem.Length - 1].Replace("|", "="));

                decimal OldV = Convert.ToDecimal(v);

                decimal NewV = Convert.ToDecimal(version);


                // Accepts any stored version no more than one below the current one; with version
                // "1.4", a stored "1.0" gives 0.4 and passes, while "0.3" gives 1.1 and fails.
                if ((NewV - OldV) <= 1)//加的判斷條件
                {
                    isReg = true;                  
                }
            }
            catch { }
        }
        xxx = isReg;
        return isReg;
    }

    /// <summary>
    /// 对字符串进行MD5哈希加密
    /// </summary>
    /// <param name="HashText"></param>
    /// <returns></returns>
    public string MD5Hasher(string HashText)
    {
        //第一步：先把字符串转换成byte数组
        byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(HashText);
        //第二步：拿到MD5计算类对象
        MD5 md5 = new MD5CryptoServiceProvider();
        //第三步：计算关键步骤
        byte[] outputBytes = md5.ComputeHash(inputBytes);
        //第四步：返回inputBytes字节数组的哈希数值
        return Convert.ToBase64String(outputBytes);
    }
    /// <summary>
    /// 获取CPU号
    /// </summary>
    /// <returns></returns>
    public string GetCpuID()//获取CPUID   
    {
        // Only the first processor's ProcessorId is used, because of the break; the Cpu field gets
        // it with dashes and colons removed, and the return value keeps them.
        ManagementClass mc = new ManagementClass("Win32_Processor");
        ManagementObjectCollection moc = mc.GetInstances();
        String strCpuID = null;
        foreach (ManagementObject mo in moc)
        {
            strCpuID = mo.Properties["ProcessorId"].Value.ToString();
            break;
        }


        Cpu = strCpuID.Replace("-", "").Replace(":", "");
        return strCpuID;
    }
    /// <summary>
    /// 获取硬盘ID
    /// </summary>
    /// <returns></returns>
    public string GetDriveID()//获得硬盘ID
    {
        string iView = "";
        ManagementClass mc = new ManagementClass("Win32_DiskDrive");
        ManagementObjectCollection moc = mc.GetInstances();
        // Each drive overwrites iView, so the Model of the last drive listed is used.
        foreach (ManagementObject mo in moc)
        {
            iView = (string)mo.Properties["Model"].Value;
        }
        HardDisk = iView.Replace("-", "").Replace(":", "");
        return iView;
    }
    /// <summary>
    /// 获取网卡地址
    /// </summary>
    /// <returns></returns>
    public string GetNetCarID()
    {
        string mac = "";
        ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
        ManagementObjectCollection moc = mc.GetInstances();
        // The MAC of the last IP-enabled adapter wins; with no such adapter, mac stays empty.
        foreach (ManagementObject mo in moc)
        {
            if ((bool)mo["IPEnabled"] == true)
            {
                mac = mo["MacAddress"].ToString();
            }
            mo.Dispose();
        }

        MacCard = mac.Replace("-", "").Replace(":", "");
        return mac;
    }
    /// <summary>
    /// 获取机器码
    /// </summary>
    /// <returns></returns>
    public string GetSerialCode()
    {
        GetCpuID();
        GetDriveID();
        GetNetCarID();

        string strID =  BigVersion+"-" + Cpu + "-" + HardDisk + "-" + MacCard;

        // With BigVersion "1", the joined string is at least "1---" (4 chars), so this fallback
        // runs only when all three hardware parts are empty.
        if (strID.Length < 5)
        {
            strID = BigVersion + "-" + BigVersion + "-" + BigVersion;
        }
        // MD5 gives 16 bytes, and their Base64 form is 24 characters ending in "==", which the
        // next line turns into "88".
        strID = MD5Hasher(strID);
        strID = strID.Replace("=", "8");
        return strID;
    }

    /// <summary>
    /// 写入注册码
    /// </summary>
    /// <param name="regCode"></param>
    public void WriteToRegEdit(string regCode)
    {
        

        RegistryKey rk = null;
        try
        {
            // A missing key makes OpenSubKey return null, so ValueCount throws and the catch
            // creates the key instead.
            if (Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Mirarex\MirarexV3D").ValueCount <= 0)
            {
                Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Mirarex\MirarexV3D");
            }
        }
        catch
        {
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Mirarex\MirarexV3D");
        }
       // Unlike WriteToRegDate, failures from here on are not caught and reach the caller.
       rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Mirarex\MirarexV3D", true);
        rk.SetValue("regCode", regCode);
        rk.Close();
    }
    /// <summary>
    /// 读取注册码
    /// </summary>
    /// <returns></returns>
    public string ReadFromRegEdit()
    {
        string regCode = "";
        RegistryKey rk = null;
        try
        {
            // A missing key throws here and is treated like an empty key: an empty string is
            // returned.
            if (Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Mirarex\MirarexV3D").ValueCount <= 0)
            {
                return "";
            }
        }
        catch
        {
            return "";
        }
        rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Mirarex\MirarexV3D", false);
        regCode = (string)rk.GetValue("regCode");
        rk.Close();
        if (regCode == null)
        {
            regCode = "";
        }
        return regCode;
    }
    /// <summary>
    /// DES needs an 8-byte key and IV. Empty arguments fall back to the class constants. Longer
    /// ones are cut to 8 characters by taking fixed positions: key indexes 1,3,4,6,7,8,9,11 when
    /// longer than 8, and IV indexes 1,2,4,5,6,7,10,11 when at least 12. Shorter non-empty values
    /// are used as given. On any error, the input is returned unchanged.
    /// </summary>
    public string DecryptString(string Value, string DecryptKey, string IniKey)
    {

        string tDbKey;
        string tIni;
        tDbKey = DecryptKey;
        if ((tDbKey == null) || tDbKey.Length == 0)
        {
            tDbKey = cDbkey[1] + cDbkey[3].ToString() + cDbkey[4] + cDbkey[6] + cDbkey[7] + cDbkey[8] + cDbkey[9] + cDbkey[11];
        }
        else if (tDbKey.Length > 8)
        {
            // This indexes up to position 11, so a key of 9 to 11 characters throws here, before
            // the try block.
            tDbKey = tDbKey[1] + tDbKey[3].ToString() + tDbKey[4] + tDbKey[6] + tDbKey[7] + tDbKey[8] + tDbKey[9] + tDbKey[11];
        }
        tIni = IniKey;

        if ((tIni == null) || tIni.Length == 0)
        {
            tIni = cIni[1] + cIni[2].ToString() + cIni[4] + cIni[5] + cIni[6] + cIni[7] + cIni[10] + cIni[11];
        }
        else if (tIni.Length >= 12)
        {
            tIni = tIni[1] + tIni[2].ToString() + tIni[4] + tIni[5] + tIni[6] + tIni[7] + tIni[10] + tIni[11];
        }


        SymmetricAlgorithm sa = new DESCryptoServiceProvider();
        try
        {
            sa.Key = Encoding.UTF8.GetBytes(tDbKey);
            sa.IV = Encoding.UTF8.GetBytes(tIni);

            ICryptoTransform cryptoTransform = sa.CreateDecryptor(sa.Key, sa.IV);
            byte[] inByteArray = Convert.FromBase64String(Value);
            System.IO.MemoryStream stream = new MemoryStream();
            CryptoStream myStream = new CryptoStream(stream, cryptoTransform, CryptoStreamMode.Write);
            myStream.Write(inByteArray, 0, inByteArray.Length);
            // FlushFinalBlock removes the padding, so the MemoryStream holds only the plaintext.
            myStream.FlushFinalBlock();
            myStream.Close();
            return System.Text.Encoding.UTF8.GetString(stream.ToArray());
        }
        catch
        {

            return Value;

        }
    }
   public string  DecryptString(string Value)
   {
       // Passes the 12-character constants, so both of them go through the position-picking
       // branches.
       return DecryptString(Value,cDbkey,cIni);
   }
   /// <summary>
   /// 写入注册日期
   /// </summary>
    public  void WriteToRegDate()
    {
        RegistryKey rk = null;
        try
        {
            if (Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Mirarex\MirarexV3D").ValueCount <= 0)
            {
                Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Mirarex\MirarexV3D");
            }
        }
        catch (Exception)
        {

            try
            {
                Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Mirarex\MirarexV3D");
            }
            catch { }
        }


        try
        {
            rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Mirarex\MirarexV3D", true);
            // The date is written in the current culture's short format, so its text depends on
            // the machine's locale.
            rk.SetValue("regDate", DateTime.Now.ToShortDateString());
            rk.Close();
        }
        catch
        {
        }
    }
    /// <summary>
    /// 读取注册日期
    /// </summary>
    /// <returns></returns>
    public  string ReadFromRegDate()
    {
        // The variable holds the stored date, not a registration code; as with the code, a missing
        // key or value gives an empty string.
        string regCode = "";
        RegistryKey rk = null;
        try
        {
            if (Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Mirarex\MirarexV3D").ValueCount <= 0)
            {

                return "";
            }
        }
        catch
        {
            return "";
        }
        try
        {
            rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Mirarex\MirarexV3D", false);
            regCode = (string)rk.GetValue("regDate");
            rk.Close();
            if (regCode == null)
            {
                regCode = "";
            }
        }
        catch { }
        return regCode;
    }
}
