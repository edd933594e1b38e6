/*
 * Declares one method, kept from inlining, that starts background work.
 */
using System.Runtime.CompilerServices;

namespace calsato.Services
{
	public interface IBackgroundService
	{
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		void StartBackgroundTasks();
	}
}
