/// <summary>
/// Declares a parameterless delegate that reports a yes-or-no condition.
/// </summary>
public delegate bool Predicate ();
