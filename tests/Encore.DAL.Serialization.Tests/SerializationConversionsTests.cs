/*
 * Checks by reflection every static enum-to-enum conversion on SerializationConversions. Each
 * Encore-side method must accept every defined member and, where a reverse overload exists, return
 * it unchanged. Every conversion in either direction must refuse an undefined value.
 */
using System;
using System.Linq;
using System.Reflection;
using Encore.DAL.Serialization.Types;
using Xunit;

namespace Encore.DAL.Serialization.Tests
{
    public class SerializationConversionsTests
    {
        /// <summary>
        /// Any method, public or not, with exactly one enum parameter and an enum return type
        /// counts as a conversion; all other methods are ignored.
        /// </summary>
        private static readonly MethodInfo[] Conversions = typeof(SerializationConversions)
            .GetMethods(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
            .Where(m => m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsEnum && m.ReturnType.IsEnum)
            .ToArray();

        private static bool IsEncore(Type type)
        {
            return type.Namespace.StartsWith("Encore.", StringComparison.Ordinal);
        }

        [Fact]
        public void EveryEncoreMemberConvertsToTheContainerEnumAndBack()
        {
            MethodInfo[] forward = Conversions.Where(m => IsEncore(m.GetParameters()[0].ParameterType)).ToArray();
            // Pins the number of Encore-side conversions, so adding or removing one means changing
            // this count.
            Assert.Equal(27, forward.Length);

            foreach (MethodInfo toContainer in forward)
            {
                Type encoreType = toContainer.GetParameters()[0].ParameterType;
                // The reverse is the same-named method whose parameter is the forward return type.
                // SingleOrDefault throws if two match; with no match, only the forward call is
                // exercised.
                MethodInfo back = Conversions.SingleOrDefault(m => m.Name == toContainer.Name && m.GetParameters()[0].ParameterType == toContainer.ReturnType);

                foreach (object member in Enum.GetValues(encoreType))
                {
                    object converted = toContainer.Invoke(null, new[] { member });
                    if (back != null)
                    {
                        Assert.Equal(member, back.Invoke(null, new[] { converted }));
                    }
                }
            }
        }

        [Fact]
        public void AnUndefinedValueThrowsArgumentException()
        {
            foreach (MethodInfo conversion in Conversions)
            {
                object undefined = Enum.ToObject(conversion.GetParameters()[0].ParameterType, 1000);
                // Invoke wraps whatever the method throws, so the check looks at the inner
                // exception. It must be exactly ArgumentException, not a derived type.
                TargetInvocationException thrown = Assert.Throws<TargetInvocationException>(() => conversion.Invoke(null, new[] { undefined }));
                Assert.IsType<ArgumentException>(thrown.InnerException);
            }
        }
    }
}
