// Stand-in for Unity's AOT namespace, which this machine lacks: only so that `using AOT;` resolves.
using System;

namespace AOT
{
	[AttributeUsage(AttributeTargets.Method)]
	public class MonoPInvokeCallbackAttribute : Attribute
	{
	}
}
