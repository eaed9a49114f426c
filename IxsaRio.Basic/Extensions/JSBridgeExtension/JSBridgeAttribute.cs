using System;

namespace IxsaRio.Basic.Extensions.JSBridgeExtension
{
    /// <summary>
    /// js桥接对象在页面中的名称及是否异步
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class JSBridgeAttribute : Attribute
    {
        public JSBridgeAttribute(string name, bool isAsync = true)
        {
            Name = name;
            IsAsync = isAsync;
        }

        public string Name { get; }

        public bool IsAsync { get; }
    }
}
