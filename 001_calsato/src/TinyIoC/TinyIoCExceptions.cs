using System;

#pragma warning disable 1591

namespace calsato.TinyIoC
{
	[Serializable]
	public class TinyIoCResolutionException : Exception
	{
		private const string ERROR_TEXT = "Unable to resolve type: {0}";
	}

	[Serializable]
	public class TinyIoCRegistrationException : Exception
	{
		private const string CONVERT_ERROR_TEXT = "Cannot convert current registration of {0} to {1}";
		/// <summary>
		/// Placeholder indices pick arguments, not positions: formatted with A and B, this reads
		/// "Type B is not valid for a registration of type A".
		/// </summary>
		private const string GENERIC_CONSTRAINT_ERROR_TEXT = "Type {1} is not valid for a registration of type {0}";
	}

	[Serializable]
	public class TinyIoCRegistrationTypeException : Exception
	{
		private const string REGISTER_ERROR_TEXT = "Cannot register type {0} - abstract classes or interfaces are not valid implementation types for {1}.";
	}

	[Serializable]
	public class TinyIoCWeakReferenceException : Exception
	{
		private const string ERROR_TEXT = "Unable to instantiate {0} - referenced object has been reclaimed";
	}

	[Serializable]
	public class TinyIoCConstructorResolutionException : Exception
	{
		private const string ERROR_TEXT = "Unable to resolve constructor for {0} using provided Expression.";
	}

	/// <summary>
	/// With no explicit values the members number from 0, so AttemptResolve is this enum's default
	/// value; the other two enums work the same way.
	/// </summary>
	public enum UnregisteredResolutionActions
	{
		AttemptResolve,

		Fail,

		GenericsOnly
	}

	public enum NamedResolutionFailureActions
	{
		AttemptUnnamedResolution,

		Fail
	}

	public enum DuplicateImplementationActions
	{
		RegisterSingle,

		RegisterMultiple,

		Fail
	}
}

#pragma warning restore 1591
