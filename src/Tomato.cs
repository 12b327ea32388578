/*
 * An exception that carries only a message, for a component that was not found.
 */
using System;

namespace Tomato.Exceptions
{
    /// <summary>
    /// 未找到组件
    /// </summary>
    public class NotFoundComponentException : Exception
    {
        public NotFoundComponentException(string message) : base(message)
        {
        }
    }
}
