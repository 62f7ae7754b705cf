// Stand-in for the maker's Controller.exe, which registers the Lotus Notes APIs for the program
// ("Controller.exe 1"). Lotus Notes is a host program this machine lacks: this stand-in looks for
// the Notes installation in the LotusNotesPath folder of each program config beside it that
// expects a result (its appSettings hold KICKSTARTRESULT), and writes KICKSTARTRESULT = PASS when
// Notes is there and FAIL when it is not.
using System;
using System.Configuration;
using System.IO;
using SysFramework.Tools;

namespace Controller
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Started by a path written with backslashes, Mono takes the wrong folder as the
            // application base: the tools are loaded from this program's own folder.
            string folder = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string path = Path.Combine(folder, new System.Reflection.AssemblyName(e.Name).Name + ".dll");
                return File.Exists(path) ? System.Reflection.Assembly.LoadFrom(path) : null;
            };
            return args.Length == 1 && args[0] == "1" ? KickStart(folder) : 1;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static int KickStart(string folder)
        {
            string own = Path.GetFileName(typeof(Program).Assembly.Location) + ".config";
            int failed = 0;
            foreach (string file in Directory.GetFiles(folder, "*.exe.config"))
            {
                if (Path.GetFileName(file) == own)
                    continue;
                string exe = file.Substring(0, file.Length - ".config".Length);
                Configuration config = ConfigurationManager.OpenExeConfiguration(exe);
                if (config.AppSettings.Settings["KICKSTARTRESULT"] == null)
                    continue;
                Requisite requisite = new Requisite { LotusNotes = true };
                bool found = SysUtil.CheckPrerequisite(requisite, SysUtil.LotusNotesPath(exe));
                config.AppSettings.Settings["KICKSTARTRESULT"].Value = found ? "PASS" : "FAIL";
                config.Save(ConfigurationSaveMode.Modified);
                failed += found ? 0 : 1;
            }
            return failed == 0 ? 0 : 2;
        }
    }
}
