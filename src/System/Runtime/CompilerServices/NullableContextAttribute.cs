using System;

#nullable enable

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// A code generation attribute that embeds default nullability context information.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Delegate | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Struct, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableContextAttribute : Attribute
    {
        /// <summary>
        /// Default nullability for members of the marked type that carry no NullableAttribute of
        /// their own.
        /// </summary>
        public readonly byte Flag;

        // This constructor is used by the C# compiler to define the encoded attributes
        public NullableContextAttribute(byte b) => Flag = b;
    }
}
