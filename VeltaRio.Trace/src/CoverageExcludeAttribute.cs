/*
 * Declares an attribute class with no properties, arguments or behavior of its own.
 */
using System;

public class CoverageExcludeAttribute : System.Attribute
{
    public CoverageExcludeAttribute()
    {
    }
}
