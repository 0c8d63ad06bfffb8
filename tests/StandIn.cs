using System;
using System.Net;
using Melvefen.Cliptrans.Stubs;
using Xunit;

namespace Melvefen.Cliptrans.Tests
{
	/// <summary>
	/// Runs the stand-in services on the port that the tests' App.config names.
	/// </summary>
	public class StandIn : IDisposable
	{
		/// <summary>
		/// The port must match the URLs in App.config and those written into these tests.
		/// </summary>
		private readonly HttpListener _listener = StandInServices.Start(8392);

		public void Dispose()
		{
			_listener.Stop();
		}
	}

	[CollectionDefinition("stand-in")]
	public class StandInCollection : ICollectionFixture<StandIn>
	{
	}
}
