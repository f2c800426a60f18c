namespace Autofac
{
	/// <summary>The SDK's own mark: DependencyInjection registers the class under this service type and key.</summary>
	[System.AttributeUsage(System.AttributeTargets.Class)]
	public class RegisterAttribute : System.Attribute
	{
		public System.Type Service { get; private set; }
		/// <summary>
		/// Service and Key must match what ResolveKeyed asks for, such as "SRUnityInput".
		/// </summary>
		public object Key { get; private set; }

		public RegisterAttribute(System.Type service, object key)
		{
			Service = service;
			Key = key;
		}
	}
}
