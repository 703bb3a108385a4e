// Stand-in for the host's plug-in API: what the host creates and disposes.
using System;

namespace Resto.Front.Api;

public interface IFrontPlugin : IDisposable
{
}
