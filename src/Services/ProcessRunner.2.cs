using System.Diagnostics;
using System.IO;

namespace AmericasLauncher.Services;

public static class ProcessRunner
{
    // A launcher shouldn't ever prompt: with no TTY, git, Git Credential Manager and
    // ssh would otherwise sit silently waiting on a prompt that nothing can answer.
    // Fail fast instead.
    public static void NoGitPrompts(IDictionary<string, string> env)
    {
        env["GIT_TERMINAL_PROMPT"] = "0";
        env["GCM_INTERACTIVE"] = "never";
        // An askpass program that just prints and exits answers any password prompt at once
        // instead of blocking.
        env["GIT_ASKPASS"] = "echo";
        env["SSH_ASKPASS"] = "echo";
        // A count of 1 makes git read only KEY_0. An empty credential.helper clears the helper
        // list, so no configured helper such as Git Credential Manager gets asked.
        env["GIT_CONFIG_COUNT"] = "1";
        env["GIT_CONFIG_KEY_0"] = "credential.helper";
        env["GIT_CONFIG_VALUE_0"] = "";
    }

    public static async Task<int> RunAsync(string fileName, string arguments, string? workingDirectory,
        Action<string> log, CancellationToken ct = default, IReadOnlyDictionary<string, string>? environment = null)
    {
        var psi = new ProcessStartInfo
        {
            FileName = fileName,
            Arguments = arguments,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
            CreateNoWindow = true,
        };
        if (!string.IsNullOrEmpty(workingDirectory))
            psi.WorkingDirectory = workingDirectory;
        // The caller's environment is applied after these defaults.
        NoGitPrompts(psi.Environment);
        if (environment != null)
            LaunchOptionsService.Apply(psi.Environment, environment);

        using var process = new Process { StartInfo = psi };
        // Both streams feed the same log, and the two events may fire on different threads at
        // once.
        process.OutputDataReceived += (_, e) => { if (e.Data != null) log(e.Data); };
        process.ErrorDataReceived += (_, e) => { if (e.Data != null) log(e.Data); };
        process.Start();
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();

        // On cancellation the whole process tree is killed, a failed kill is ignored, and the
        // cancellation is rethrown.
        try { await process.WaitForExitAsync(ct); }
        catch (OperationCanceledException) { try { process.Kill(true); } catch { } throw; }
        return process.ExitCode;
    }

    /// Runs a command and returns its captured stdout (empty on failure). Used
    /// when the caller needs the output value.
    public static async Task<string> RunAndCaptureAsync(string fileName, string arguments,
        string? workingDirectory, CancellationToken ct = default)
    {
        var psi = new ProcessStartInfo
        {
            FileName = fileName,
            Arguments = arguments,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
            CreateNoWindow = true,
        };
        if (!string.IsNullOrEmpty(workingDirectory))
            psi.WorkingDirectory = workingDirectory;
        NoGitPrompts(psi.Environment);

        // Start failures, nonzero exits and cancellation all come back as an empty string. Nothing
        // is thrown.
        try
        {
            using var process = new Process { StartInfo = psi };
            var sb = new System.Text.StringBuilder();
            process.OutputDataReceived += (_, e) => { if (e.Data != null) sb.AppendLine(e.Data); };
            process.Start();
            process.BeginOutputReadLine();
            // Stderr is read and discarded only so the child can't stall on a full error pipe.
            process.BeginErrorReadLine();
            await process.WaitForExitAsync(ct);
            // Each captured line keeps a trailing newline.
            return process.ExitCode == 0 ? sb.ToString() : string.Empty;
        }
        catch { return string.Empty; }
    }

    /// Runs a command with its stdin redirected. Unless closeInput closes stdin
    /// right away, the caller receives a line sender through setInputSender.
    public static async Task<int> RunInteractiveAsync(string fileName, string arguments, string? workingDirectory,
        Action<string> log, Action<Action<string>> setInputSender, CancellationToken ct = default,
        IReadOnlyDictionary<string, string>? environment = null, bool closeInput = false)
    {
        var psi = new ProcessStartInfo
        {
            FileName = fileName,
            Arguments = arguments,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
            CreateNoWindow = true,
        };
        if (!string.IsNullOrEmpty(workingDirectory))
            psi.WorkingDirectory = workingDirectory;
        NoGitPrompts(psi.Environment);
        if (environment != null)
            LaunchOptionsService.Apply(psi.Environment, environment);

        using var process = new Process { StartInfo = psi };
        process.Start();

        // Carriage returns rewrite one terminal line instead of printing one per
        // event, so every \r-terminated chunk has to be consumed on its own and
        // boiled down to its latest phase, at most one line a second. (ReadLineAsync
        // never returns until a \n arrives.) Plain \n lines still stream unthrottled.
        Task Pump(StreamReader reader) => PumpAsync(reader, log);

        // Both streams are drained at the same time so neither pipe can fill and stall the child.
        var pumps = new[] { Task.Run(() => Pump(process.StandardOutput)), Task.Run(() => Pump(process.StandardError)) };

        if (closeInput)
        {
            // EOF on stdin is the finish signal: nothing more is sent.
            try { process.StandardInput.Close(); } catch { }
        }
        else
        {
            // Writes after exit or to a closed pipe are dropped silently.
            setInputSender(text => { try { if (!process.HasExited) { process.StandardInput.WriteLine(text); process.StandardInput.Flush(); } } catch { } });
        }

        try
        {
            await process.WaitForExitAsync(ct);
            // Drain BEFORE clearing the sender: a pump may still be flushing
            // the consumer's final report, and clearing first would drop it.
            // Bounded, because a console child that survived the process kill
            // still holds the pipes open.
            await Task.WhenAny(Task.WhenAll(pumps), Task.Delay(2000));
        }
        catch (OperationCanceledException) { try { process.Kill(true); } catch { } throw; }
        finally { if (!closeInput) setInputSender((Action<string>?)null!); }
        return process.ExitCode;
    }

    private static async Task PumpAsync(StreamReader reader, Action<string> log)
    {
        var line = new System.Text.StringBuilder();
        var buffer = new char[1024];
        var lastProgress = DateTime.MinValue;
        string lastShown = "";
        // A \r can end one read buffer while its \n starts the next. Holding the decision until
        // the next character keeps a split \r\n a single line end.
        bool pendingCr = false;
        try
        {
            int read;
            while ((read = await reader.ReadAsync(buffer, 0, buffer.Length)) > 0)
            {
                for (int i = 0; i < read; i++)
                {
                    char c = buffer[i];
                    if (pendingCr)
                    {
                        pendingCr = false;
                        // \r\n is an ordinary line end and is logged unthrottled.
                        if (c == '\n') { FinishProgress(); continue; }
                        // A lone \r marks a repaint.
                        FlushProgress();
                    }
                    if (c == '\r') pendingCr = true;
                    else if (c == '\n') FinishProgress();
                    else line.Append(c);
                }
            }
            // Text left without a terminator at end of stream is logged once, unthrottled. An I/O
            // error ends the pump silently and drops it.
            if (line.Length > 0) log(Normalize(line.ToString(), out _));
        }
        catch { }

        // "  Downloading  File  # 89.8%" becomes just "download: 89.8%".
        string Normalize(string text, out string plain)
        {
            text = text.Trim();
            plain = Services.TerminalText.StripControlSequences(text).Trim();
            // Matched on the stripped text: "## 42.5%" becomes "download: 42.5%". Anything else is
            // returned trimmed, with its control sequences intact.
            var m = System.Text.RegularExpressions.Regex.Match(plain, @"^#+\s*([0-9.]+)%$");
            return m.Success ? "download: " + m.Groups[1].Value + "%" : text;
        }

        // A \r chunk is a TUI progress repaint, thrown away on the next one;
        // only the latest phase is worth showing, throttled to one line a second.
        void FlushProgress()
        {
            string shown = Normalize(line.ToString(), out string plain);
            line.Clear();
            // Deduplicated on the stripped text, so a repaint differing only in escape codes is
            // not shown again.
            if (plain.Length == 0 || plain == lastShown) return;
            // Repaints inside the one-second window are dropped, not deferred: repaints at 0.0s,
            // 0.4s and 1.1s show the first and third.
            if (DateTime.UtcNow - lastProgress < TimeSpan.FromSeconds(1)) return;
            lastProgress = DateTime.UtcNow;
            lastShown = plain;
            log("    " + shown);
        }

        // A \n chunk is a finished row: one line, always, and the next
        // progress repaint starts afresh.
        void FinishProgress()
        {
            // Blank rows are logged too.
            log(Normalize(line.ToString(), out _));
            line.Clear();
            // lastShown is reset here but lastProgress is not, so the throttle still runs across
            // finished rows.
            lastShown = "";
        }
    }
}
