/// <summary>
/// Signature for easing functions: four doubles in, one double out.
/// </summary>
public delegate double EaseDelegate(double t, double b, double c, double d);
