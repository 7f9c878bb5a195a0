// Stand-in for Photon PUN 1.x client (PhotonNetwork, PeerState, PhotonTargets) talking to the
// in-process Photon Cloud of PhotonCloud.cs: answers and callbacks arrive on a following frame.
using System;
using System.Diagnostics;
using UnityEngine;

public enum PeerState
{
	PeerCreated,
	Connecting,
	JoinedLobby,
	Joined,
	Disconnecting
}

public enum PhotonTargets
{
	All,
	Others,
	MasterClient
}

public static class PhotonNetwork
{
	private static PeerState state;

	private static string serverHost;

	private static PhotonPlayer localPlayer;

	private static Room localRoom;

	private static int roomCounter;

	public static PeerState connectionStateDetailed
	{
		get { return state; }
	}

	public static PhotonPlayer player
	{
		get
		{
			if (localPlayer == null)
			{
				localPlayer = new PhotonPlayer(-1, string.Empty);
			}
			return localPlayer;
		}
	}

	public static string playerName
	{
		get { return player.name; }
		set { player.name = value; }
	}

	public static Room room
	{
		get { return localRoom; }
	}

	public static bool isMasterClient
	{
		get { return localRoom != null && localRoom.MasterId == player.ID; }
	}

	// Players connected to this region's server: in its lobby and in its rooms, this client included.
	public static int countOfPlayers
	{
		get
		{
			if (state != PeerState.JoinedLobby && state != PeerState.Joined)
			{
				return 0;
			}
			return PhotonCloud.Server(serverHost).clients.Count + 1;
		}
	}

	public static bool Connect(string serverAddress, int port, string uniqueGameID, string gameVersion)
	{
		if (state != PeerState.PeerCreated)
		{
			return false;
		}
		state = PeerState.Connecting;
		serverHost = serverAddress;
		PhotonCloud.Post(delegate
		{
			state = PeerState.JoinedLobby;
			Host.Broadcast("OnJoinedLobby");
		});
		return true;
	}

	// Answers not yet delivered are dropped; when it was connected, the room is left and
	// OnDisconnectedFromPhoton arrives on a following frame (until then the room stays, as in PUN).
	public static void Disconnect()
	{
		if (state == PeerState.PeerCreated || state == PeerState.Disconnecting)
		{
			return;
		}
		bool wasConnected = state != PeerState.Connecting;
		PhotonCloud.Cut();
		state = PeerState.Disconnecting;
		PhotonCloud.Post(delegate
		{
			if (localRoom != null)
			{
				localRoom.Remove(player);
				localRoom = null;
			}
			// PUN cleans up on leaving a room: every network-instantiated object goes here.
			PhotonCloud.DestroyInstantiated(null);
			state = PeerState.PeerCreated;
			serverHost = null;
			if (wasConnected)
			{
				Host.Broadcast("OnDisconnectedFromPhoton");
			}
		});
	}

	public static void JoinRandomRoom()
	{
		if (state != PeerState.JoinedLobby)
		{
			return;
		}
		PhotonCloud.Post(delegate
		{
			foreach (Room r in PhotonCloud.Server(serverHost).rooms)
			{
				if (r.visible && r.CanJoin)
				{
					EnterRoom(r);
					return;
				}
			}
			Host.Broadcast("OnPhotonRandomJoinFailed");
		});
	}

	public static void JoinRoom(string roomName)
	{
		if (state != PeerState.JoinedLobby)
		{
			return;
		}
		PhotonCloud.Post(delegate
		{
			Room r = PhotonCloud.Server(serverHost).Find(roomName);
			if (r != null && r.CanJoin)
			{
				EnterRoom(r);
			}
			else
			{
				Host.Broadcast("OnPhotonJoinRoomFailed");
			}
		});
	}

	public static void CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers)
	{
		if (state != PeerState.JoinedLobby)
		{
			return;
		}
		PhotonCloud.Post(delegate
		{
			PhotonServer server = PhotonCloud.Server(serverHost);
			string name = roomName;
			while (name == null || (roomName == null && server.Find(name) != null))
			{
				roomCounter++;
				name = "Room" + roomCounter;
			}
			if (server.Find(name) != null)
			{
				Host.Broadcast("OnPhotonCreateRoomFailed");
				return;
			}
			EnterRoom(server.Create(name, isVisible, isOpen, maxPlayers, null));
		});
	}

	private static void EnterRoom(Room r)
	{
		r.Add(player);
		localRoom = r;
		state = PeerState.Joined;
		Host.Broadcast("OnJoinedRoom");
		foreach (PhotonClient c in r.server.clients.ToArray())
		{
			if (c.Room == r)
			{
				c.ShowMoveCube();
			}
		}
	}

	// Measured round trip to the in-process server, in ms, plus the network's latency to it (0 when not connected).
	public static int GetPing()
	{
		if (state != PeerState.JoinedLobby && state != PeerState.Joined)
		{
			return 0;
		}
		Stopwatch watch = Stopwatch.StartNew();
		PhotonServer server = PhotonCloud.Server(serverHost);
		watch.Stop();
		return server.latency + (int)Math.Round(watch.Elapsed.TotalMilliseconds);
	}

	public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group)
	{
		if (localRoom == null)
		{
			return null;
		}
		return PhotonCloud.Spawn(prefabName, position, rotation, player);
	}

	public static void Destroy(GameObject go)
	{
		PhotonCloud.Unspawn(go);
	}

	// The region server this client is connected to (null when disconnected).
	internal static string ServerHost
	{
		get { return serverHost; }
	}
}
