/*
 * Checks CReg against what it stores, decrypts and hashes: an empty store reads as "" and fails
 * the registration check, a written code and today's date read back unchanged, DecryptString
 * reverses DES made here with the same key and IV, and the serial code is a hash of the machine
 * parts.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Xunit;

public class CRegTests
{
    // Mono keeps HKEY_LOCAL_MACHINE under MONO_REGISTRY_PATH, which the README's test command
    // points at a fresh folder, so nothing is stored when this test starts.
    [Fact]
    public void RegistryKeepsCodeAndDate_AndCheckRefusesMissingOrMalformedCode()
    {
        var reg = new CReg();
        Assert.Equal("", reg.ReadFromRegEdit());
        Assert.False(reg.CheckIsReg());

        reg.WriteToRegEdit("not-a-code");
        Assert.Equal("not-a-code", reg.ReadFromRegEdit());
        Assert.False(reg.CheckIsReg());
        Assert.False(CReg.xxx);

        reg.WriteToRegDate();
        Assert.Equal(DateTime.Now.ToShortDateString(), reg.ReadFromRegDate());
    }

    [Fact]
    public void DecryptStringUndoesDesWithTheGivenKeys_AndKeepsTextThatIsNotBase64()
    {
        byte[] plain = Encoding.UTF8.GetBytes("search rules");
        var des = new DESCryptoServiceProvider();
        ICryptoTransform encryptor = des.CreateEncryptor(Encoding.UTF8.GetBytes("testkey1"), Encoding.UTF8.GetBytes("testiv01"));
        string cipher = Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));

        var reg = new CReg();
        Assert.Equal("search rules", reg.DecryptString(cipher, "testkey1", "testiv01"));
        Assert.Equal("no base64!", reg.DecryptString("no base64!", "testkey1", "testiv01"));
        Assert.Equal("kAFQmDzST7DWlj99KOF/cg==", reg.MD5Hasher("abc"));
    }

    [Fact]
    public void SerialCodeIsTheHashOfThisMachinesParts()
    {
        var reg = new CReg();
        string code = reg.GetSerialCode();

        Assert.NotEqual("", reg.Cpu);
        // The parts are joined with '-' after BigVersion; a Base64 MD5 digest is 24 characters
        // ending in "==", so the expected code ends in "88".
        Assert.Equal(reg.MD5Hasher(CReg.BigVersion + "-" + reg.Cpu + "-" + reg.HardDisk + "-" + reg.MacCard).Replace("=", "8"), code);
        Assert.Equal(code, new CReg().GetSerialCode());
    }
}
