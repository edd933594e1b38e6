/*
 * Declares two read-only string properties whose getters the runtime must never inline.
 */
using System.Runtime.CompilerServices;

namespace calsato.DS
{
	public interface IScreen
	{
		string Version
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get;
		}

		string Build
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get;
		}
	}
}
