// Stand-in for the other players' Photon PUN clients: puppets on the in-process Photon Cloud,
// driven by the host or a test. They run no scripts; what reaches the local client arrives on a
// following frame, the RPCs sent to them are kept in Received.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RpcCall
{
	internal RpcCall(string methodName, object[] parameters, PhotonPlayer sender)
	{
		MethodName = methodName;
		Parameters = parameters == null ? new object[0] : (object[])parameters.Clone();
		Sender = sender;
	}

	public string MethodName { get; private set; }

	public object[] Parameters { get; private set; }

	public PhotonPlayer Sender { get; private set; }

	public override string ToString()
	{
		return MethodName + "(" + string.Join(", ", Array.ConvertAll(Parameters, delegate(object p) { return p == null ? "null" : p.ToString(); })) + ")";
	}
}

public class PhotonClient
{
	private readonly PhotonServer server;

	private bool hasMoveCube;

	private GameObject moveCube;

	private bool transformSet;

	private Vector3 position = new Vector3(0f, -100f, 0f);

	private Vector3 localScale;

	private Vector3 eulerAngles;

	private PhotonClient(string serverHost, string playerName)
	{
		server = PhotonCloud.Server(serverHost);
		Player = new PhotonPlayer(-1, playerName);
		Player.client = this;
		Received = new List<RpcCall>();
		server.clients.Add(this);
	}

	public PhotonPlayer Player { get; private set; }

	// Its room ID (-1 outside a room).
	public int ID
	{
		get { return Player.ID; }
	}

	public Room Room { get; private set; }

	// Its MoveCube in the local client's scene (null when none is shown here).
	public GameObject MoveCube
	{
		get { return moveCube; }
	}

	// The RPCs that reached this client, in order (its own All and MasterClient-when-master ones included).
	public List<RpcCall> Received { get; private set; }

	// The network's round trip from the local client to a region server, in ms (0 unless set).
	public static void SetLatency(string server, int ms)
	{
		PhotonCloud.Server(server).latency = ms;
	}

	// A client in the lobby of a region server (counted by PhotonNetwork.countOfPlayers there).
	public static PhotonClient Connect(string server, string playerName)
	{
		return new PhotonClient(server, playerName);
	}

	// A client in roomName on that server; the room is created (visible, open, 6 players, with
	// roomPropertiesIfCreating) when missing. Throws when the room is closed or full.
	public static PhotonClient Join(string server, string roomName, string playerName, Hashtable roomPropertiesIfCreating = null)
	{
		PhotonServer s = PhotonCloud.Server(server);
		Room r = s.Find(roomName);
		if (r != null && !r.CanJoin)
		{
			throw new InvalidOperationException("Photon room " + roomName + " is closed or full");
		}
		PhotonClient c = new PhotonClient(server, playerName);
		if (r == null)
		{
			r = s.Create(roomName, true, true, 6, roomPropertiesIfCreating);
		}
		r.Add(c.Player);
		c.Room = r;
		if (PhotonNetwork.room == r)
		{
			PhotonCloud.Post(delegate
			{
				if (PhotonNetwork.room == r && c.Room == r)
				{
					Host.Broadcast("OnPhotonPlayerConnected");
				}
			});
		}
		c.InstantiateMoveCube();
		return c;
	}

	// As its game does on joining and after loading a level: instantiates its MoveCube (shown here
	// while the local client is in its room).
	public void InstantiateMoveCube()
	{
		Room r = Room;
		if (r == null)
		{
			return;
		}
		hasMoveCube = true;
		if (PhotonNetwork.room == r)
		{
			PhotonCloud.Post(delegate
			{
				if (PhotonNetwork.room == r && Room == r)
				{
					ShowMoveCube();
				}
			});
		}
	}

	// Sets what its MoveCube's PhotonView carries: position, localScale and euler angles.
	public void SetTransform(Vector3 position, Vector3 localScale, Vector3 eulerAngles)
	{
		this.position = position;
		this.localScale = localScale;
		this.eulerAngles = eulerAngles;
		transformSet = true;
		Apply();
	}

	// Sends an RPC as this client; targets are relative to it. On the local client it runs on the
	// PhotonView object "__NetworkScripts".
	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		Room r = Room;
		if (r == null)
		{
			return;
		}
		RpcCall call = new RpcCall(methodName, parameters, Player);
		bool toLocal = PhotonNetwork.room == r && target != PhotonTargets.MasterClient;
		int master = r.MasterId;
		foreach (PhotonClient c in server.clients.ToArray())
		{
			if (c.Room != r)
			{
				continue;
			}
			if ((target == PhotonTargets.All) || (target == PhotonTargets.Others && c != this) || (target == PhotonTargets.MasterClient && c.ID == master))
			{
				c.Received.Add(call);
			}
		}
		if (target == PhotonTargets.MasterClient && PhotonNetwork.room == r && PhotonNetwork.player.ID == master)
		{
			toLocal = true;
		}
		if (toLocal)
		{
			PhotonCloud.Post(delegate
			{
				if (PhotonNetwork.room == r)
				{
					PhotonCloud.RunRpc(GameObject.Find("__NetworkScripts"), call.MethodName, call.Parameters);
				}
			});
		}
	}

	// Leaves its room and the server: its objects go here, the master role passes on.
	public void Leave()
	{
		Room r = Room;
		server.clients.Remove(this);
		if (r == null)
		{
			return;
		}
		PhotonPlayer p = Player;
		r.Remove(p);
		Room = null;
		hasMoveCube = false;
		if (PhotonNetwork.room == r)
		{
			PhotonCloud.Post(delegate
			{
				PhotonCloud.DestroyInstantiated(p);
			});
		}
	}

	internal void ShowMoveCube()
	{
		if (!hasMoveCube || moveCube != null)
		{
			return;
		}
		moveCube = PhotonCloud.Spawn("MoveCube", position, Quaternion.identity, Player);
		Apply();
	}

	// Its MoveCube was destroyed through PhotonNetwork.Destroy: gone for everyone.
	internal void MoveCubeGone(GameObject go)
	{
		if (object.ReferenceEquals(moveCube, go))
		{
			hasMoveCube = false;
		}
	}

	private void Apply()
	{
		if (moveCube == null)
		{
			return;
		}
		moveCube.transform.position = position;
		if (transformSet)
		{
			moveCube.transform.localScale = localScale;
			moveCube.transform.eulerAngles = eulerAngles;
		}
	}
}
