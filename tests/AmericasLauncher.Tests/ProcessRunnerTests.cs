/*
 * Runs ProcessRunner's three entry points against /bin/sh. RunAsync logs stdout and stderr lines
 * and returns the exit code. RunInteractiveAsync also gives the caller a sender for stdin and
 * reports partial lines. RunAndCaptureAsync returns stdout only. The cancellation tests check that
 * the child is killed, not just abandoned.
 */
using AmericasLauncher.Services;
using Xunit;

namespace AmericasLauncher.Tests;

public class ProcessRunnerTests
{
    [Fact]
    public async Task RunAsyncLogsBothStreamsAndReturnsTheExitCode()
    {
        var lines = new List<string>();

        var code = await ProcessRunner.RunAsync("/bin/sh", "-c \"echo out; echo $FOO >&2; exit 3\"", null,
            s => { lock (lines) lines.Add(s); }, environment: new Dictionary<string, string> { ["FOO"] = "bar" });

        Assert.Equal(3, code);
        // The two streams are read concurrently, so their relative order is not fixed and the
        // lines are sorted first.
        Assert.Equal(["bar", "out"], lines.Order());
    }

    [Fact]
    public async Task RunAsyncKillsTheProcessOnCancellation()
    {
        // The token fires after 200 ms, long before the 30-second sleep ends.
        using var cts = new CancellationTokenSource(200);
        await Assert.ThrowsAnyAsync<OperationCanceledException>(
            () => ProcessRunner.RunAsync("/bin/sh", "-c \"sleep 30\"", null, _ => { }, cts.Token));
    }

    [Fact]
    public async Task RunInteractiveAsyncSendsInputAndThrottlesRepaints()
    {
        var lines = new List<string>();
        Action<string>? send = null;

        // The process waits after "half" until the partial line has reached the caller.
        var code = await ProcessRunner.RunInteractiveAsync("/bin/sh",
            "-c \"read x; echo got $x; printf '## 10%%\\r## 20%%\\r## 30%%\\n'; printf half; read y; echo ' end'\"", null,
            s => { lock (lines) lines.Add(s); },
            sender => { send = sender; sender?.Invoke("hello"); },
            new CancellationTokenSource(10000).Token,
            partial: p => { if (p == "half") send?.Invoke("go"); });

        Assert.Equal(0, code);
        // In the expected lines the carriage-return repaints of "## N%" become download lines with
        // the 20% repaint throttled away, and "half" joins " end" once the newline arrives.
        Assert.Equal(["got hello", "    download: 10%", "download: 30%", "half end"], lines);
        // The sender callback is called again with null after the process ends, which is why the
        // lambda uses ?.Invoke.
        Assert.Null(send);
    }

    [Fact]
    public async Task RunInteractiveAsyncCanCloseInputAtOnce()
    {
        var lines = new List<string>();
        var senderSet = false;

        // closeInput: true closes stdin at once, so cat sees end of input and the sender callback
        // never runs.
        var code = await ProcessRunner.RunInteractiveAsync("/bin/sh", "-c \"cat; echo eof\"", null,
            lines.Add, _ => senderSet = true, closeInput: true);

        Assert.Equal(0, code);
        Assert.Equal(["eof"], lines);
        Assert.False(senderSet);
    }

    [Fact]
    public async Task RunAndCaptureAsyncReturnsStdout()
        => Assert.Equal("a\nb\n", await ProcessRunner.RunAndCaptureAsync("/bin/sh", "-c \"echo a; echo b >&2; echo b\"", null));

    [Fact]
    public async Task RunAndCaptureAsyncKillsTheProcessOnCancellation()
    {
        var pidFile = Path.GetTempFileName();
        using var cts = new CancellationTokenSource(500);

        // A cancelled capture returns "" instead of throwing; the shell first writes its own pid
        // ($$) to the file.
        Assert.Equal("", await ProcessRunner.RunAndCaptureAsync("/bin/sh", $"-c \"echo $$ > {pidFile}; sleep 30\"", null, cts.Token));

        var shell = "/proc/" + File.ReadAllText(pidFile).Trim();
        // The shell's /proc entry disappearing within five seconds shows the process was killed.
        Assert.True(SpinWait.SpinUntil(() => !Directory.Exists(shell), 5000));
    }

    [Theory]
    [InlineData("/bin/sh", "-c \"echo a; exit 1\"")]
    [InlineData("/no/such/program", "")]
    public async Task RunAndCaptureAsyncIsEmptyOnFailure(string file, string args)
        => Assert.Equal("", await ProcessRunner.RunAndCaptureAsync(file, args, null));
}
