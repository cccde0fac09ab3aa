/*
 * Runs a command script next to the executable through the shell and exits without waiting for it,
 * returning 0; any failure is shown in an error dialog and returns 1.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

internal static class Program
{
    [STAThread]
    private static int Main(string[] args)
    {
        try
        {
            var baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // The script is resolved against the application base directory, so starting the
            // program from another folder still finds it.
            var scriptPath = Path.Combine(baseDirectory, "Launch-MapEncryptor.cmd");
            if (!File.Exists(scriptPath))
            {
                throw new FileNotFoundException("未找到 Launch-MapEncryptor.cmd", scriptPath);
            }

            // Shell execute lets the .cmd file run through its file association.
            var startInfo = new ProcessStartInfo
            {
                FileName = scriptPath,
                WorkingDirectory = baseDirectory,
                UseShellExecute = true
            };

            // Disposing releases only the handle; the script keeps running.
            using (var process = Process.Start(startInfo))
            {
                if (process == null)
                {
                    throw new InvalidOperationException("启动 PowerShell 失败。");
                }
            }

            return 0;
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, "彩图奔跑地图加密工具", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return 1;
        }
    }
}
