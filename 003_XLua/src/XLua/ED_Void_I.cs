/// <summary>
/// Event delegates: no result, one int parameter; and no result, one parameter of any type.
/// </summary>
public delegate void ED_Void_I(int value);

public delegate void ED_1Param<T>(T param);
