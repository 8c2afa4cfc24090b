using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace AmericasLauncher.Services;

public static class ProcessRunner
{
    /// <summary>
    /// Keeps git and its credential helpers from waiting on a user. Prompts are disabled and
    /// askpass programs answer at once, so a missing credential fails instead of hanging a process
    /// that has no window.
    /// </summary>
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
        // Injects credential.helper with an empty value, which clears any configured helpers for
        // this run. A count of 1 means git reads only the _0 key and value.
        // A count of 1 makes git read only KEY_0. An empty credential.helper clears the helper
        // list, so no configured helper such as Git Credential Manager gets asked.
        env["GIT_CONFIG_COUNT"] = "1";
        env["GIT_CONFIG_KEY_0"] = "credential.helper";
        env["GIT_CONFIG_VALUE_0"] = "";
    }

    /// <summary>
    /// Streams stdout and stderr to log one line at a time. log runs on background threads,
    /// possibly for both streams at once. On cancellation the whole process tree is killed and the
    /// cancellation is rethrown.
    /// </summary>
    public static async Task<int> RunAsync(string fileName, string arguments, string? workingDirectory, Action<string> log, CancellationToken ct = default, IReadOnlyDictionary<string, string>? environment = null)
    {
        var start = new ProcessStartInfo
        {
            FileName = fileName,
            Arguments = arguments,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
            CreateNoWindow = true,
        };
        if (!string.IsNullOrEmpty(workingDirectory)) start.WorkingDirectory = workingDirectory;
        // The prompt settings go in first, and the caller's environment is applied after them.
        // The caller's environment is applied after these defaults.
        NoGitPrompts(start.Environment);
        if (environment is not null) LaunchOptionsService.Apply(start.Environment, environment);
        using var process = new Process { StartInfo = start };
        // Both streams feed the same log, and the two events may fire on different threads at
        // once.
        process.OutputDataReceived += (_, e) => { if (e.Data is not null) log(e.Data); };
        process.ErrorDataReceived += (_, e) => { if (e.Data is not null) log(e.Data); };
        process.Start();
        // Both streams must be read, or a child that fills a pipe buffer blocks.
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        try
        {
            await process.WaitForExitAsync(ct);
        }
        catch (OperationCanceledException)
        {
            // Kill throws if the process exited between the wait and here.
            // On cancellation the whole process tree is killed, a failed kill is ignored, and the
            // cancellation is rethrown.
            try { process.Kill(entireProcessTree: true); }
            catch { /* Already exited. */ }
            throw;
        }
        return process.ExitCode;
    }

    // Runs a command and returns everything written to stdout, or an empty
    // string when it exits nonzero or can't start.
    /// Runs a command and returns its captured stdout (empty on failure). Used
    /// when the caller needs the output value.
    public static async Task<string> RunAndCaptureAsync(string fileName, string arguments, string? workingDirectory, CancellationToken ct = default)
    {
        var start = new ProcessStartInfo
        {
            FileName = fileName,
            Arguments = arguments,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
            CreateNoWindow = true,
        };
        if (!string.IsNullOrEmpty(workingDirectory)) start.WorkingDirectory = workingDirectory;
        NoGitPrompts(start.Environment);
        // Any failure, cancellation included, ends in the empty string; nothing is thrown.
        // Start failures, nonzero exits and cancellation all come back as an empty string. Nothing
        // is thrown.
        try
        {
            using var process = new Process { StartInfo = start };
            var sb = new System.Text.StringBuilder();
            process.OutputDataReceived += (_, e) => { if (e.Data is not null) sb.AppendLine(e.Data); };
            process.Start();
            // Cancellation kills the whole process tree before the empty string comes back.
            using var kill = ct.Register(() => { try { process.Kill(entireProcessTree: true); } catch { } });
            process.BeginOutputReadLine();
            // stderr is read but discarded, so a child writing a lot to it can't stall on a full
            // pipe.
            // Stderr is read and discarded only so the child can't stall on a full error pipe.
            process.BeginErrorReadLine();
            // Each captured line keeps a trailing newline.
            await process.WaitForExitAsync(ct);
            return process.ExitCode == 0 ? sb.ToString() : string.Empty;
        }
        catch
        {
            return string.Empty;
        }
    }

    // Same as RunAsync, but also gives the process a stdin pipe.
    // `setInputSender` is handed a function that writes one input line, and
    // null once the process is done. `closeInput` closes the pipe instead, so
    // the process sees end-of-input rather than waiting for it.
    // `partial` is handed the text received since the last line ended, for
    // live progress on a line that hasn't ended yet.
    /// Runs a command with its stdin redirected. Unless closeInput closes stdin
    /// right away, the caller receives a line sender through setInputSender.
    public static async Task<int> RunInteractiveAsync(string fileName, string arguments, string? workingDirectory, Action<string> log, Action<Action<string>?> setInputSender, CancellationToken ct = default, IReadOnlyDictionary<string, string>? environment = null, bool closeInput = false, Action<string>? partial = null)
    {
        var start = new ProcessStartInfo
        {
            FileName = fileName,
            Arguments = arguments,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
            CreateNoWindow = true,
        };
        if (!string.IsNullOrEmpty(workingDirectory)) start.WorkingDirectory = workingDirectory;
        NoGitPrompts(start.Environment);
        if (environment is not null) LaunchOptionsService.Apply(start.Environment, environment);
        using var process = new Process { StartInfo = start };
        process.Start();
        // Read output on background tasks as it arrives instead of via
        // OutputDataReceived events, so lines redrawn with a bare "\r" and
        // text without a trailing newline are still seen.
        // Carriage returns rewrite one terminal line instead of printing one per
        // event, so every \r-terminated chunk has to be consumed on its own and
        // boiled down to its latest phase, at most one line a second. (ReadLineAsync
        // never returns until a \n arrives.) Plain \n lines still stream unthrottled.
        // Both streams are drained at the same time so neither pipe can fill and stall the child.
        var pumps = new[]
        {
            Task.Run(() => PumpAsync(process.StandardOutput, log, partial)),
            Task.Run(() => PumpAsync(process.StandardError, log)),
        };
        // With closeInput set, no sender is installed and setInputSender is never called.
        // EOF on stdin is the finish signal: nothing more is sent.
        if (closeInput)
        {
            try { process.StandardInput.Close(); } catch { }
        }
        else
        {
            setInputSender(text =>
            {
                try
                {
                    // Writes after exit or to a closed pipe are dropped silently.
                    if (!process.HasExited)
                    {
                        process.StandardInput.WriteLine(text);
                        process.StandardInput.Flush();
                    }
                }
                catch { }
            });
        }
        try
        {
            await process.WaitForExitAsync(ct);
            // Flush whatever the pump tasks buffered after the exit signal --
            // bounded so one still-open descendant holding the pipe can't
            // hang past its parent's exit code.
            // Drain BEFORE clearing the sender: a pump may still be flushing
            // the consumer's final report, and clearing first would drop it.
            // Bounded, because a console child that survived the process kill
            // still holds the pipes open.
            await Task.WhenAny(Task.WhenAll(pumps), Task.Delay(2000));
        }
        catch (OperationCanceledException)
        {
            try { process.Kill(entireProcessTree: true); }
            catch { /* Already exited. */ }
            throw;
        }
        finally
        {
            // Runs on normal exit, on cancellation and on error, so the caller never keeps a
            // sender for a finished process.
            if (!closeInput) setInputSender(null);
        }
        return process.ExitCode;
    }

    private static async Task PumpAsync(StreamReader reader, Action<string> log, Action<string>? partial = null)
    {
        var line = new StringBuilder();
        var buffer = new char[1024];
        var lastProgress = DateTime.MinValue;
        var lastShown = "";
        // A '\r' at the end of one read is held here, so a '\n' at the start of the next read
        // still makes a single "\r\n" line end.
        // A \r can end one read buffer while its \n starts the next. Holding the decision until
        // the next character keeps a split \r\n a single line end.
        var pendingCr = false;
        try
        {
            int count;
            while ((count = await reader.ReadAsync(buffer, 0, buffer.Length)) > 0)
            {
                for (var i = 0; i < count; i++)
                {
                    var c = buffer[i];
                    // '\r' followed by '\n' ends a normal line. '\r' followed by anything else was
                    // a redraw, and the text is flushed as progress.
                    if (pendingCr)
                    {
                        pendingCr = false;
                        // \r\n is an ordinary line end and is logged unthrottled.
                        if (c == '\n') { EndLine(log, line, ref lastProgress, ref lastShown); continue; }
                        // A lone \r marks a repaint.
                        FlushProgress(log, line, ref lastProgress, ref lastShown);
                    }
                    if (c == '\r') pendingCr = true;
                    else if (c == '\n') EndLine(log, line, ref lastProgress, ref lastShown);
                    else line.Append(c);
                }
                // Called once per read with the unfinished text after the last line break. It is
                // skipped when the read ended exactly on a break.
                if (partial is not null && line.Length > 0) partial(line.ToString());
            }
            // Text left without a line break at the end of the stream is logged as a final line.
            // Text left without a terminator at end of stream is logged once, unthrottled. An I/O
            // error ends the pump silently and drops it.
            if (line.Length > 0) log(Annotate(line.ToString(), out _));
        }
        catch { }
    }

    // Lines shaped like a hash progress bar ("#### NN%") are rewritten as
    // "download: NN%" so they can be treated as download progress.
    // "  Downloading  File  # 89.8%" becomes just "download: 89.8%".
    internal static string Annotate(string text, out string plain)
    {
        text = text.Trim();
        plain = TerminalText.StripControlSequences(text).Trim();
        // Matched on the text with control sequences removed: "######## 42.5%" becomes "download:
        // 42.5%". Other text comes back trimmed, with its control sequences kept.
        // Matched on the stripped text: "## 42.5%" becomes "download: 42.5%". Anything else is
        // returned trimmed, with its control sequences intact.
        var hashBar = Regex.Match(plain, @"^#+\s*([0-9.]+)%$");
        return hashBar.Success ? "download: " + hashBar.Groups[1].Value + "%" : text;
    }

    // A \r chunk is a TUI progress repaint, thrown away on the next one;
    // only the latest phase is worth showing, throttled to one line a second.
    private static void FlushProgress(Action<string> log, StringBuilder line, ref DateTime lastProgress, ref string lastShown)
    {
        var text = Annotate(line.ToString(), out var plain);
        line.Clear();
        // Blank redraws and repeats of the last shown text are dropped. The line buffer is cleared
        // either way, so dropped text is lost.
        // Deduplicated on the stripped text, so a repaint differing only in escape codes is
        // not shown again.
        if (plain.Length == 0 || plain == lastShown) return;
        // At most one progress line per second. lastProgress starts at DateTime.MinValue, which
        // lets the first one through. With redraws every 0.2 s, roughly one in five is shown.
        // Repaints inside the one-second window are dropped, not deferred: repaints at 0.0s,
        // 0.4s and 1.1s show the first and third.
        if (DateTime.UtcNow - lastProgress < TimeSpan.FromSeconds(1)) return;
        lastProgress = DateTime.UtcNow;
        lastShown = plain;
        // Leading four spaces mark these as progress lines rather than
        // normal output.
        log("    " + text);
    }

    // A \n chunk is a finished row: one line, always, and the next
    // progress repaint starts afresh.
    private static void EndLine(Action<string> log, StringBuilder line, ref DateTime lastProgress, ref string lastShown)
    {
        log(Annotate(line.ToString(), out _));
        line.Clear();
        // Resetting lastShown lets the same progress text show again after a real line, but the
        // one-second throttle is not reset. Empty lines are still logged.
        // Blank rows are logged too.
        // lastShown is reset here but lastProgress is not, so the throttle still runs across
        // finished rows.
        lastShown = "";
    }
}
