/*
 * Lets a caller that has only strings invoke a public method by name on the CommodityClient or
 * CategoryServiceClient singleton. Each string argument is converted to the matching parameter
 * type, the method is called through reflection, and its return value is passed through ToJson.
 * The two methods are identical apart from the target type and instance.
 */
using IxsaRio.Basic.Extensions.JSBridgeExtension;
using IxsaRio.Basic.Utils;
using Infrastructure.Clients.Categorys;
using Infrastructure.Clients.Commoditys;
using Mono.Addins;
using Newtonsoft.Json;
using System;

namespace IxsaRio.Core.JsBridgeServices
{
    [Extension(typeof(IJSBridgeService))]
    public class CommodityBridgeService : BaseJSBridgeService
    {
        public string callFunction(string functionName, params string[] args)
        {
            Type type = typeof(CommodityClient);
            var paramObjs = new object[args.Length];
            // GetMethod with a name alone throws AmbiguousMatchException for overloaded names and
            // returns null for unknown ones, which makes the next line throw.
            var method = type.GetMethod(functionName);
            var parameters = method.GetParameters();
            for (var i = 0; i < args.Length; ++i)
            {
                var arg = args[i];
                object paramObj = arg;
                var paramType = parameters[i].ParameterType;
                // Strings and value types go through Convert.ChangeType, so "42" for an int
                // parameter becomes 42 and "true" for a bool becomes true. Classes and interfaces
                // are parsed as JSON into the declared type.
                if (paramType == typeof(string) || !paramType.IsInterface && !paramType.IsClass)
                {
                    paramObj = Convert.ChangeType(arg, paramType);
                }
                else
                {
                    paramObj = JsonConvert.DeserializeObject(args[i], paramType);
                }
                // Arguments map to parameters by position. Passing more arguments than parameters
                // overruns the parameters array, and passing fewer makes Invoke throw a
                // parameter-count exception.
                paramObjs[i] = paramObj;
            }
            // The instance returned by GetInstance is the target of every call, and the method's
            // return value is serialised with ToJson.
            return method.Invoke(CommodityClient.GetInstance(), paramObjs).ToJson();
        }

        public string callCategoryFunction(string functionName, params string[] args)
        {
            Type type = typeof(CategoryServiceClient);
            var paramObjs = new object[args.Length];
            var method = type.GetMethod(functionName);
            var parameters = method.GetParameters();
            for (var i = 0; i < args.Length; ++i)
            {
                var arg = args[i];
                object paramObj = arg;
                var paramType = parameters[i].ParameterType;
                if (paramType == typeof(string) || !paramType.IsInterface && !paramType.IsClass)
                {
                    paramObj = Convert.ChangeType(arg, paramType);
                }
                else
                {
                    paramObj = JsonConvert.DeserializeObject(args[i], paramType);
                }
                paramObjs[i] = paramObj;
            }
            return method.Invoke(CategoryServiceClient.GetInstance(), paramObjs).ToJson();
        }
    }
}
