using System;
 
/// <summary>
/// Instances of this class can be applied to code, such as methods and classes,
/// to hint to NCover that the code should be excluded from code coverage 
/// statistics. This can be more useful than file exclusion filtering, since
/// exclusions can be applied on a class or method level.
/// </summary>
public class CoverageExcludeAttribute: Attribute
{
}
