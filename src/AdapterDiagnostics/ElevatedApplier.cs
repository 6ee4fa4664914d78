/*
 * Runs a separate worker executable from the application folder with administrator rights, and
 * swaps one request and one response with it through JSON files. Apply writes the ApplyRequest to
 * a uniquely named file under the user's temp folder. It then starts the worker through the shell
 * with the runas verb and both file paths as arguments, waits up to 90 seconds, and reads back the
 * response file the worker leaves. Failures come back as ApplyResponse.Fail with a Kind string,
 * and the finally block deletes both files.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Web.Script.Serialization;
using NetShift.Core;

namespace AdapterDiagnostics
{
    // Запускает NetShift.Worker.exe с правами администратора (elevate через ShellExecute runas).
    // Протокол: JSON-запрос во временном файле -> пути файлов запроса и ответа аргументами воркеру.
    public static class ElevatedApplier
    {
        private const int CancelledByUser = 1223; // окно UAC отклонено

        /// <summary>
        /// The worker is looked up in the running application's base directory, not on PATH or in
        /// the current directory.
        /// </summary>
        public static string GetApplierPath()
        {
            return Path.Combine(AppContext.BaseDirectory, "NetShift.Worker.exe");
        }

        /// <summary>
        /// Kinds returned here: "bad-request", "worker-missing", "start-failed", "timeout",
        /// "no-result", "cancelled", "win32" and "error", or whatever the worker's own response
        /// holds. Code is non-zero only for the two Win32 cases.
        /// </summary>
        public static ApplyResponse Apply(ApplyRequest req)
        {
            if (req == null)
            {
                return ApplyResponse.Fail("bad-request", "Пустой запрос.", 0);
            }
            string exe = GetApplierPath();
            if (!File.Exists(exe))
            {
                Logger.WriteError("воркер не найден: " + exe, null);
                // For this kind, Error carries the expected executable path rather than a message.
                return ApplyResponse.Fail("worker-missing", exe, 0);
            }

            string tempDir = Path.Combine(Path.GetTempPath(), "NetShift");
            // This runs before the try block, so an exception here reaches the caller instead of
            // becoming an ApplyResponse.
            Directory.CreateDirectory(tempDir);
            // Format "N" gives 32 hex digits without dashes, so each call gets its own req_/res_
            // file pair in the shared folder.
            string id = Guid.NewGuid().ToString("N");
            string reqPath = Path.Combine(tempDir, "req_" + id + ".json");
            string resPath = Path.Combine(tempDir, "res_" + id + ".json");

            try
            {
                JavaScriptSerializer ser = new JavaScriptSerializer();
                string json = ser.Serialize(req);
                // UTF8Encoding(false) writes no byte-order mark, so the file starts directly with
                // the JSON text.
                File.WriteAllText(reqPath, json, new UTF8Encoding(false));

                ProcessStartInfo psi = new ProcessStartInfo(exe);
                psi.UseShellExecute = true;
                // The runas verb only takes effect with UseShellExecute set to true and raises the
                // UAC prompt; declining it surfaces as a Win32Exception handled below.
                psi.Verb = "runas";
                // Each path is wrapped in quotes because the temp folder can contain spaces; the
                // worker receives the request path first and the response path second.
                psi.Arguments = "\"" + reqPath + "\" \"" + resPath + "\"";
                psi.WorkingDirectory = tempDir;
                psi.WindowStyle = ProcessWindowStyle.Hidden;

                using (Process proc = Process.Start(psi))
                {
                    // Process.Start can return null when no new process was started, so this is
                    // checked before waiting.
                    if (proc == null)
                    {
                        return ApplyResponse.Fail("start-failed", "Не удалось запустить воркер.", 0);
                    }
                    // 90000 ms is 90 seconds. Kill sits in its own try because the process can
                    // exit between the timeout and the kill.
                    if (!proc.WaitForExit(90000))
                    {
                        try
                        {
                            proc.Kill();
                        }
                        catch
                        {
                            // уже завершился
                        }
                        return ApplyResponse.Fail("timeout", "Воркер не ответил вовремя.", 0);
                    }
                }

                // The worker's exit code is not read; the only success signal is a response file
                // that deserializes to a non-null object.
                if (!File.Exists(resPath))
                {
                    return ApplyResponse.Fail("no-result", "Воркер не вернул результат.", 0);
                }
                string resText = File.ReadAllText(resPath);
                // The same serializer is reused; JSON text "null" deserializes to null and is
                // reported as an empty response.
                ApplyResponse resp = ser.Deserialize<ApplyResponse>(resText);
                if (resp == null)
                {
                    return ApplyResponse.Fail("no-result", "Пустой ответ от воркера.", 0);
                }
                return resp;
            }
            catch (Win32Exception wex)
            {
                // Passing 1223 as Code lets callers tell a declined prompt apart from other start
                // errors, which are also logged.
                if (wex.NativeErrorCode == CancelledByUser)
                {
                    return ApplyResponse.Fail("cancelled", wex.Message, CancelledByUser);
                }
                Logger.WriteError("Win32 " + wex.NativeErrorCode + " при запуске воркера", wex);
                return ApplyResponse.Fail("win32", wex.Message, wex.NativeErrorCode);
            }
            catch (Exception ex)
            {
                Logger.WriteError("ошибка запуска воркера", ex);
                return ApplyResponse.Fail("error", ex.Message, 0);
            }
            finally
            {
                // The finally block runs after the return statements inside try, so the response
                // has already been read when its file is removed.
                SafeDelete(reqPath);
                SafeDelete(resPath);
            }
        }

        /// <summary>
        /// Swallows delete errors so that cleanup in the finally block cannot replace Apply's
        /// result with an exception.
        /// </summary>
        private static void SafeDelete(string path)
        {
            try
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
            catch
            {
            }
        }
    }
}
