/// <summary>
/// Selects whether a number is handled as a float or an int.
/// </summary>
public enum NumberType {
    Float,
    Int
}
