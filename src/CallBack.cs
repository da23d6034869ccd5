using System;

namespace IxtaBex
{
    /// <summary>
    /// Summary description for CallBack.
    /// </summary>
    public delegate int CallBack(IntPtr context, uint messageType, string message);
}
