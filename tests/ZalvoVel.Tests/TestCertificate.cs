using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace ZalvoVel.Tests
{
    /// <summary>
    /// A self-signed RSA certificate made for the signing test (with BouncyCastle) and put with its private key into
    /// the CurrentUser "My" store; Dispose takes both out again. Mono's store finds a certificate's key in the key
    /// container named by the certificate's hash as Mono.Security computes it, so the key is persisted there.
    /// </summary>
    sealed class TestCertificate : IDisposable
    {
        public readonly string Name;
        private readonly X509Certificate2 cert;
        private readonly RSACryptoServiceProvider key;

        public TestCertificate()
        {
            Name = "ZalvoVel Test Signer " + Guid.NewGuid().ToString("N").Substring(0, 8);
            RsaKeyPairGenerator gen = new RsaKeyPairGenerator();
            gen.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
            AsymmetricCipherKeyPair pair = gen.GenerateKeyPair();
            X509V3CertificateGenerator cg = new X509V3CertificateGenerator();
            X509Name dn = new X509Name("CN=" + Name);
            cg.SetSerialNumber(BigInteger.ValueOf(DateTime.UtcNow.Ticks));
            cg.SetIssuerDN(dn);
            cg.SetSubjectDN(dn);
            cg.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            cg.SetNotAfter(DateTime.UtcNow.AddDays(30));
            cg.SetPublicKey(pair.Public);
            Org.BouncyCastle.X509.X509Certificate bc = cg.Generate(new Asn1SignatureFactory("SHA256WITHRSA", pair.Private));
            cert = new X509Certificate2(bc.GetEncoded());

            Type mono = Type.GetType("Mono.Security.X509.X509Certificate, Mono.Security, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756");
            byte[] hash = (byte[])mono.GetProperty("Hash").GetValue(Activator.CreateInstance(mono, new object[] { cert.RawData }));
            key = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = BitConverter.ToString(hash).Replace("-", "") });
            key.ImportParameters(DotNetUtilities.ToRSAParameters((Org.BouncyCastle.Crypto.Parameters.RsaPrivateCrtKeyParameters)pair.Private));
            key.PersistKeyInCsp = true;

            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Add(cert);
            store.Close();
        }

        public void Dispose()
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Remove(cert);
            store.Close();
            key.PersistKeyInCsp = false;
            key.Clear();
        }
    }
}
