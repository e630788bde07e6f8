// Stand-in for the PulseDeck server: started with
//   dotnet run --project stubs/PulseDeckServer [--rest http://127.0.0.1:5080] [--grpc http://127.0.0.1:5081]
PulseDeckServer.StandInServer.Create(args).Run();
