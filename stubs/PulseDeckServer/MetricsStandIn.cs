// Stand-in for the PulseDeck server's gRPC metrics service.
using Grpc.Core;
using MetricsContracts;

namespace PulseDeckServer;

public sealed class MetricsStandIn(ServerState state) : MetricsService.MetricsServiceBase
{
    public override Task<SnapshotResponse> SendSnapshot(SnapshotRequest request, ServerCallContext context)
    {
        if (!state.IsIssued(context.RequestHeaders.GetValue("authorization")))
        {
            StandInServer.Print("SendSnapshot refused: no bearer token issued here");
            throw new RpcException(new Status(StatusCode.Unauthenticated, "A bearer token issued here is required"));
        }
        var paired = state.Devices.TryGetValue(request.DeviceId, out var device) && device.ClientToken == request.ClientToken;
        if (paired) device!.Snapshots.Enqueue(request);
        // The diagnostic form leaves out an optional reading that was not set.
        StandInServer.Print($"SendSnapshot for device {request.DeviceId} ({(paired ? "paired" : "not paired")}): {request}");
        return Task.FromResult(new SnapshotResponse { Success = paired });
    }
}
