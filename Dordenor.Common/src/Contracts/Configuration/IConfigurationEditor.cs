namespace Dordenor.Common.Contracts.Configuration
{
    using System;
    using System.Linq.Expressions;

    /// <summary>
    /// This is contains API for controlling configuration contents. It is used by
    /// <see cref="IConfiguration"/> internally to be sure it stays synchronized with
    /// all sinks.
    /// </summary>
    public interface IConfigurationEditor
    {
        /// <summary>
        /// The section and variable form identifies the same setting as the expression overloads.
        /// </summary>
        bool ValidateValue(string section, string variable, string value);

        /// <summary>
        /// The expression overloads locate the setting from an expression such as () =&gt;
        /// Settings.Foo.
        /// </summary>
        bool ValidateValue<TValue>(Expression<Func<TValue>> expression, string value);

        IConfigurationVariable GetVariable(string section, string variable);

        IConfigurationVariable GetVariable<TValue>(Expression<Func<TValue>> expression);

        /// <summary>
        /// valueType selects the conversion of the stored raw string.
        /// </summary>
        object GetValue(string section, string variable, Type valueType);

        TValue GetValue<TValue>(Expression<Func<TValue>> expression);

        void SetVariable<TValue>(string section, string variable, TValue value);

        void SetVariable<TValue>(Expression<Func<TValue>> expression, TValue value);

        void SetVariable(string section, string variable, object value, Type valueType);

        /// <summary>
        /// Checks a raw string against a type without naming a variable.
        /// </summary>
        bool IsValueValid(string value, Type type);

        /// <summary>
        /// Resets the variable; what value it falls back to is up to the implementation.
        /// </summary>
        void ResetVariable(string section, string variable);

        void ResetVariable<TValue>(Expression<Func<TValue>> expression);

        /// <summary>
        /// Tries to convert the given value into an object of the supplied type using the
        /// FromField method of a <see cref="IConfigurationField{TValue}" /> instance that is defined in a <see cref="SettingAttribute" />.
        /// </summary>
        /// <param name="inputValue">The input value.</param>
        /// <param name="outputType">The output type.</param>
        /// <param name="createdValue">The output value of the operation (default if unsuccessful).</param>
        /// <returns>True if the operation was a success (CreatedValue given) otherwise false (CreatedValue default).</returns>
        bool TryCreateSettingValue(object inputValue, Type outputType, out object createdValue);
    }
}
