/*
 * Runs the program in-process by invoking its assembly's entry point, then reads "ProviderRegKey"
 * from a 32-bit local machine key; the value persists between runs, so each assertion depends on
 * the earlier calls.
 */
using System.Reflection;
using Microsoft.Win32;
using Xunit;

namespace DoElevatedCommand.Tests
{
    public class ProgramTests
    {
        const string STR_SCC_PROVIDER_REG_LOCATION = @"Software\SourceCodeControlProvider";

        static object Run(params string[] args)
        {
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
            {
                // Ensures the key exists so the later OpenSubKey does not return null.
                baseKey.CreateSubKey(STR_SCC_PROVIDER_REG_LOCATION).Dispose();
                Assembly.Load("DoElevatedCommand").EntryPoint.Invoke(null, new object[] { args });
                using (RegistryKey key = baseKey.OpenSubKey(STR_SCC_PROVIDER_REG_LOCATION))
                    return key.GetValue("ProviderRegKey");
            }
        }

        [Fact]
        public void SetDefaultSccProviderSetsOrClearsValue()
        {
            Assert.Equal(@" Software\Foo ", Run("/SetDefaultSccProvider", @" Software\Foo "));
            Assert.Equal("Bar", Run("/SetDefaultSccProvider", "Bar"));
            // "Bar" remains from the previous run.
            Assert.Equal("Bar", Run("/Other", "Baz"));
            // Whitespace-only arguments clear the value, although other values keep their spaces.
            Assert.Null(Run("/SetDefaultSccProvider", " "));
            Run("/SetDefaultSccProvider", "Foo");
            Assert.Null(Run("/SetDefaultSccProvider"));
            // Repeats the clear once the value is already absent.
            Assert.Null(Run("/SetDefaultSccProvider"));
        }
    }
}
