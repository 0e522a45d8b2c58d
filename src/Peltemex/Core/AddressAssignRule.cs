namespace Peltemex.Core
{
    /// <summary>
    /// Whether a preset gives its ports one contiguous block of addresses or accepts manual ones.
    /// </summary>
    public enum AddressAssignRule
    {
        Contiguous,
        Manual
    }

    /// <summary>
    /// Node kind of an FbInputExpr: a leaf reads Symbol, the operators read Children.
    /// </summary>
    public enum FbInputExprKind
    {
        Symbol,
        And,
        Or,
        Not
    }
}
