using System;

/// <summary>
/// LitJsonTest 用的示例数据
/// </summary>
public class Person
{
	public string Name { get; set; }
	public int Age { get; set; }
	public DateTime Birthday { get; set; }
}
