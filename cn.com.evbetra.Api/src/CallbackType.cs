/*
 * Byte-sized tag saying whether a callback carries text or an image.
 */
using System;

namespace cn.com.evbetra.Api
{
    public enum CallbackType : byte
    {
        String = 0,
        Image = 1
    }
}
