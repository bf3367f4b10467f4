using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
    /// <summary>Runs the built DataDeleter.exe under mono on a profile tree and a Mono registry in a temporary folder.</summary>
    public class DataDeleterTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "dd-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            Directory.Delete(root, true);
        }

        private string Profile(string user)
        {
            return Directory.CreateDirectory(Path.Combine(root, "Users", user, "AppData", "Local")).FullName;
        }

        private string Key(string hive, string path, string value)
        {
            string dir = Directory.CreateDirectory(Path.Combine(root, "registry", "Users", hive, path)).FullName;
            File.WriteAllText(Path.Combine(dir, "values.xml"), "<values><value name=\"" + value + "\" type=\"string\">x</value></values>");
            return dir;
        }

        private static void Touch(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "x");
        }

        private int Run(out string stderr)
        {
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataDeleter.exe") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true,
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            psi.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(root, "Users") + "\\me\\AppData\\Local";
            psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(root, "registry");
            Directory.CreateDirectory(Path.Combine(root, "registry", "Users"));
            using (Process p = Process.Start(psi))
            {
                p.StandardOutput.ReadToEnd();
                stderr = p.StandardError.ReadToEnd();
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        [Fact]
        public void DeletesDataLogsHpFolderAndRegistryKeys()
        {
            string bob = Profile("bob");
            string amy = Profile("amy");
            Touch(Path.Combine(amy, "Hp", "Other", "readme.txt"));
            Touch(Path.Combine(bob, "Hp", "HPQL_Data", "calendar.xml"));
            Touch(Path.Combine(bob, "Hp", "HPQL_Data", "sub", "tasks.xml"));
            Touch(Path.Combine(bob, "Hp", "HPQL_Logs", "viewer.log"));
            string hpql = Key("s-1-5-21-1", Path.Combine("software", "ixvevo", "hpql"), "setting");
            string other = Key("s-1-5-21-2", Path.Combine("software", "ixvevo", "other"), "setting");

            string stderr;
            Assert.Equal(0, Run(out stderr));

            Assert.False(Directory.Exists(Path.Combine(bob, "Hp")));
            Assert.False(Directory.Exists(hpql));
            Assert.False(Directory.Exists(Path.GetDirectoryName(hpql)));
            Assert.True(Directory.Exists(other));
            Assert.True(File.Exists(Path.Combine(amy, "Hp", "Other", "readme.txt")));
            Assert.DoesNotContain("Didn't find", stderr);
        }

        [Fact]
        public void AFolderWithOtherFilesIsKeptAndReported()
        {
            string bob = Profile("bob");
            Touch(Path.Combine(bob, "Hp", "HPQL_Data", "calendar.xml"));
            Touch(Path.Combine(bob, "Hp", "HPQL_Data", "notes.txt"));

            string stderr;
            Assert.Equal(1, Run(out stderr));

            Assert.True(File.Exists(Path.Combine(bob, "Hp", "HPQL_Data", "notes.txt")));
            Assert.False(File.Exists(Path.Combine(bob, "Hp", "HPQL_Data", "calendar.xml")));
            Assert.Contains("Couldn't delete user's HPQL_Data directory", stderr);
        }

        [Fact]
        public void NothingFoundIsReported()
        {
            Profile("bob");

            string stderr;
            Run(out stderr);

            Assert.Contains("Didn't find any HPQL Data directories", stderr);
        }
    }
}
