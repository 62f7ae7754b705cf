/*
 * Builds the main window and makes sure only one copy of the process runs. If another process has
 * the same name, it shows a prompt titled with the assembly's company and title, then ends its own
 * process. Otherwise it places a Main_UI control inside the docked panel.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;

namespace RalteVik
{
    public partial class CyvaVexUIForm : Form
    {
        public CyvaVexUIForm()
        {
            InitializeComponent();

            Process currentProcess = Process.GetCurrentProcess();
            Process[] pname = Process.GetProcessesByName(currentProcess.ProcessName);
            // The list includes this process, so one running copy gives a length of 1 and goes to
            // the else branch. A second copy sees 2 and stops.
            if (pname.Length > 1)
            {
                string sCompany = ((AssemblyCompanyAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyCompanyAttribute))).Company;
                string sProduct = ((AssemblyTitleAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyTitleAttribute))).Title;
                Prompt_Messages obj_PromptMesg = new Prompt_Messages(sCompany + " " + sProduct);
                obj_PromptMesg.ShowPrompt("Another instance of application is already running.", null);
                obj_PromptMesg = null;
                Process prs = Process.GetCurrentProcess();
                // Kill ends the process at once, without the form's normal shutdown.
                prs.Kill();

            }
            else
            {
                Main_UI objMainUI = new Main_UI(this);
                CyvaVexUI.Controls.Add(objMainUI);
            }
        }
    }
}
