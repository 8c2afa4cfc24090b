using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace AmericasLauncher.Models;

// A named env var: name as typed, value as typed. Notifies, so a bound value still reports.
public sealed class EnvVarRow : INotifyPropertyChanged
{
    private string _name = "";
    private string _value = "";
    private string? _error;

    /// <summary>
    /// Null becomes "", so Name and Value are never null.
    /// </summary>
    public string Name { get => _name; set => Set(ref _name, value ?? ""); }
    public string Value { get => _value; set => Set(ref _value, value ?? ""); }

    // Set by the saving check, shown on the row.
    public string? Error
    {
        get => _error;
        // HasError is computed and has no setter, so it is raised here, and only when Error really
        // changed.
        set { if (Set(ref _error, value)) OnPropertyChanged(nameof(HasError)); }
    }

    public bool HasError => _error != null;

    public event PropertyChangedEventHandler? PropertyChanged;

    private bool Set<T>(ref T field, T value, [CallerMemberName] string? name = null)
    {
        // An equal value returns false and raises nothing, so bound controls are not told of a
        // change that did not happen.
        if (EqualityComparer<T>.Default.Equals(field, value)) return false;
        field = value;
        OnPropertyChanged(name);
        return true;
    }

    private void OnPropertyChanged(string? name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
}
