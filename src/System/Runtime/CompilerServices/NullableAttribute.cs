using System;

#nullable enable

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// A code generation attribute that embeds nullability information.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Event | AttributeTargets.Field | AttributeTargets.GenericParameter | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.ReturnValue, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableAttribute : Attribute
    {
        /// <summary>
        /// Holds one flag per type position, in the order the compiler encodes them.
        /// </summary>
        public readonly byte[] NullableFlags;

        // These constructors are used by the C# compiler to define the encoded attributes
        /// <summary>
        /// The single-byte constructor stores its value as a one-element array, so readers always
        /// see an array.
        /// </summary>
        public NullableAttribute(byte nullableFlags) => NullableFlags = new[] { nullableFlags };
        public NullableAttribute(byte[] nullableFlags) => NullableFlags = nullableFlags;
    }
}
