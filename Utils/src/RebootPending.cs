using System;
using Microsoft.Win32;
using Utils.Registries;

namespace Utils
{
    public static class RebootPending
    {
        /// <summary>
        /// True when the installer of the product has marked that a restart must finish it: a
        /// non-zero value named after the product id under the RebootPending key.
        /// </summary>
        public static bool IsPending(string productId)
        {
            return productId != null &&
                   Convert.ToInt32(Registry.GetValue($@"{RegistryHelper.PRODUCT_KEY}\RebootPending", productId, 0) ?? 0) != 0;
        }
    }
}
