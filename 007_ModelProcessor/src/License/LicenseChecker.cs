using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using NLog;
using ModelProcessor.CommonSource;

namespace ModelProcessor.License;

public static class LicenseChecker
{
    /// <summary>
    /// Each LicenseHashAttribute on this assembly names one file beside the executable. A missing
    /// file or a hash mismatch throws and stops the check, but a failed certificate chain is only
    /// logged.
    /// </summary>
    public static void VerifyAllHashes()
    {
        var assembly = Assembly.GetExecutingAssembly();
        // Takes the path of the license manager executable. Used for loading up the signed hashes of any .dlls
        var licenseManagerRootDir = AppDomain.CurrentDomain.BaseDirectory;
        // Gets the signed hashes of .dlls for the license manager.
        var signedHashContainers = assembly.GetCustomAttributes<LicenseHashAttribute>();

        foreach (var container in signedHashContainers)
        {
            var filePath = Path.Combine(licenseManagerRootDir, container.FileName);
            using var sha256 = SHA256.Create();
            //Does this file exist?
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException(
                    "A required run-time file was not found: " + filePath,
                    filePath);
            }

            //Does the hash match the expected value
            var fileData = File.ReadAllBytes(filePath);
            // The hash is formatted as uppercase hex with the dashes removed. The comparison is
            // ordinal and case-sensitive, so a stored lowercase hash never matches.
            var actualHash = sha256.ComputeHash(fileData);
            var actualHashStr = BitConverter.ToString(actualHash).Replace("-", string.Empty);
            if (!container.Sha256Hash.Equals(actualHashStr))
            {
                throw new AccessViolationException("A corrupted run-time file has been found: " + filePath + ".");
            }

            // This throws if the file carries no embedded Authenticode signature, so every listed
            // file must be signed.
            var cert = new X509Certificate2(X509Certificate.CreateFromSignedFile(filePath));
            // Setup chain rules
            var chain = X509Chain.Create();
            // The chain is validated as of the certificate's NotBefore date, so a certificate that
            // has since expired still builds.
            chain.ChainPolicy.VerificationTime = cert.NotBefore;
            // Revocation is not checked, so the chain can be built offline.
            chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
            // Calculate bool if chain is built from root
            bool isChainBuilt = chain.Build(cert);
            if (!isChainBuilt)
            {
               LogManager.GetLogger("LicenseManager").Error("Could not verify X509 chain integrity of file {path}: {chain}", filePath, string.Join(',', chain.ChainStatus.Select(s => s.StatusInformation ?? "")));
               foreach (var element in chain.ChainElements)
               {
                   LogManager.GetLogger("LicenseManager").Info("Issuer {issuer}",  element.Certificate.Issuer);
               }
            }
        }

        LogManager.GetLogger("LicenseManager").Info("Finished verifying integrity of license manager run-time.");
    }
}
