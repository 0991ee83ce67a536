/*
 * Command-line tool that, given /SetDefaultSccProvider, removes ProviderRegKey from the 32-bit
 * local-machine registry view and optionally writes the second argument back as its new value.
 */
using System;
using Microsoft.Win32;

namespace DoElevatedCommand
{
    class Program
    {
        const string STR_SCC_PROVIDER_REG_LOCATION = @"Software\SourceCodeControlProvider";
        const string STR_PROVIDERREGKEY = @"ProviderRegKey";

        static void Main(string[] args)
        {
            if (args.Length > 0 && args[0] == "/SetDefaultSccProvider")
                SetDefaultSCCProvider(args);
        }

        static void SetDefaultSCCProvider(string[] args)
        {
            string sCCProv = null;
            // A missing or whitespace-only second argument leaves sCCProv null, so the value is
            // only deleted.
            if (args.Length > 1 && args[1].Trim() != "" )
                sCCProv = args[1];
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
            {
                using (RegistryKey key = baseKey.OpenSubKey(STR_SCC_PROVIDER_REG_LOCATION, true))
                {
                    // Passing false makes the delete silent when the value is absent.
                    key.DeleteValue(STR_PROVIDERREGKEY, false);
                    if(null != sCCProv)
                        key.SetValue(STR_PROVIDERREGKEY, sCCProv, RegistryValueKind.String);
                }
            }            
        }
    }
}
