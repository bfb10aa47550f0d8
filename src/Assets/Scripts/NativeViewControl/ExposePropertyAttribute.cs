using System;

/// <summary>
/// インスペクタにプロパティを出す印
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class ExposePropertyAttribute : Attribute
{
}
