/*
 * A registry that stores NamedValue objects by name, with typed lookup and debug output.
 */
using System;

public interface INamedValueRegistry
{
    void register_value(string name, NamedValue value_in);
    NamedValue get_named_value(string name);
    T get_named_value<T>(string name) where T : IComparable;
    void output_debug_info(); 
}
