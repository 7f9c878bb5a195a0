// Stand-in for the Photon Cloud (one in-process server per region host name, its rooms and players)
// and for PUN 1.x Room and PhotonPlayer. Nothing reaches the network.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class PhotonPlayer
{
	internal PhotonPlayer(int id, string name)
	{
		ID = id;
		this.name = name;
	}

	public int ID { get; internal set; }

	// The puppet client this player belongs to (null for the local player).
	internal PhotonClient client;

	public string name { get; set; }

	// Exactly the name: the scripts split it on commas ("ID,r,g,b,name").
	public override string ToString()
	{
		return name == null ? string.Empty : name;
	}
}

public class Room
{
	internal readonly PhotonServer server;

	internal readonly List<PhotonPlayer> players = new List<PhotonPlayer>();

	private int lastId;

	internal Room(PhotonServer server, string name)
	{
		this.server = server;
		this.name = name;
		customProperties = new Hashtable();
	}

	public string name { get; private set; }

	public bool visible { get; set; }

	public bool open { get; set; }

	public int maxPlayers { get; set; }

	public Hashtable customProperties { get; private set; }

	public int playerCount
	{
		get { return players.Count; }
	}

	// Merges: each key is set, a null value removes it.
	public void SetCustomProperties(Hashtable propertiesToSet)
	{
		if (propertiesToSet == null)
		{
			return;
		}
		foreach (DictionaryEntry e in propertiesToSet)
		{
			if (e.Value == null)
			{
				customProperties.Remove(e.Key);
			}
			else
			{
				customProperties[e.Key] = e.Value;
			}
		}
	}

	internal bool CanJoin
	{
		get { return open && (maxPlayers <= 0 || players.Count < maxPlayers); }
	}

	internal int MasterId
	{
		get
		{
			int id = int.MaxValue;
			foreach (PhotonPlayer p in players)
			{
				id = Math.Min(id, p.ID);
			}
			return id;
		}
	}

	internal void Add(PhotonPlayer p)
	{
		lastId++;
		p.ID = lastId;
		players.Add(p);
	}

	internal void Remove(PhotonPlayer p)
	{
		players.Remove(p);
		p.ID = -1;
		if (players.Count == 0)
		{
			server.rooms.Remove(this);
		}
	}
}

internal class PhotonServer
{
	internal readonly List<Room> rooms = new List<Room>();

	// The network's round trip to this server, in ms, as the host set it (PhotonClient.SetLatency).
	internal int latency;

	// The other clients connected to this server (the local client is not among them).
	internal readonly List<PhotonClient> clients = new List<PhotonClient>();

	internal Room Find(string roomName)
	{
		foreach (Room r in rooms)
		{
			if (r.name == roomName)
			{
				return r;
			}
		}
		return null;
	}

	internal Room Create(string roomName, bool isVisible, bool isOpen, int maxPlayers, Hashtable properties)
	{
		Room r = new Room(this, roomName);
		r.visible = isVisible;
		r.open = isOpen;
		r.maxPlayers = maxPlayers;
		r.SetCustomProperties(properties);
		rooms.Add(r);
		return r;
	}
}

internal static class PhotonCloud
{
	private class Pending
	{
		public int epoch;

		public Action action;
	}

	private static Dictionary<string, PhotonServer> servers;

	private static List<Pending> queue;

	private static bool pumping;

	private static int epoch;

	private static List<PhotonView> instantiated;

	private static Dictionary<string, List<Type>> rpcTypes;

	internal static PhotonServer Server(string host)
	{
		if (servers == null)
		{
			servers = new Dictionary<string, PhotonServer>();
		}
		PhotonServer s;
		if (!servers.TryGetValue(host, out s))
		{
			s = new PhotonServer();
			servers[host] = s;
		}
		return s;
	}

	// What reaches the local client from the cloud: run at the start of a following frame,
	// unless the local client disconnected in between.
	internal static void Post(Action action)
	{
		if (queue == null)
		{
			queue = new List<Pending>();
		}
		if (!pumping)
		{
			pumping = true;
			Host.EachFrame(Pump);
		}
		Pending p = new Pending();
		p.epoch = epoch;
		p.action = action;
		queue.Add(p);
	}

	// Drops everything posted so far (the local connection is gone).
	internal static void Cut()
	{
		epoch++;
	}

	private static void Pump()
	{
		if (queue == null || queue.Count == 0)
		{
			return;
		}
		Pending[] due = queue.ToArray();
		queue.Clear();
		foreach (Pending p in due)
		{
			if (p.epoch == epoch)
			{
				p.action();
			}
		}
	}

	private static List<PhotonView> Instantiated
	{
		get
		{
			if (instantiated == null)
			{
				instantiated = new List<PhotonView>();
			}
			return instantiated;
		}
	}

	internal static GameObject Spawn(string prefabName, Vector3 position, Quaternion rotation, PhotonPlayer owner)
	{
		GameObject go = UnityEngine.Object.Instantiate(Resources.Load(prefabName), position, rotation) as GameObject;
		PhotonView view = go.GetComponent<PhotonView>();
		if (view == null)
		{
			view = go.AddComponent<PhotonView>();
		}
		view.ownerPlayer = owner;
		Instantiated.Add(view);
		return go;
	}

	internal static void Unspawn(GameObject go)
	{
		if (go == null)
		{
			return;
		}
		PhotonView view = go.GetComponent<PhotonView>();
		Instantiated.RemoveAll(delegate(PhotonView v) { return object.ReferenceEquals(v, view); });
		if (view != null && view.ownerPlayer != null && view.ownerPlayer.client != null)
		{
			view.ownerPlayer.client.MoveCubeGone(go);
		}
		UnityEngine.Object.Destroy(go);
	}

	// Destroys here the network-instantiated objects of owner (all of them when owner is null).
	internal static void DestroyInstantiated(PhotonPlayer owner)
	{
		foreach (PhotonView view in Instantiated.ToArray())
		{
			if (owner == null || view.ownerPlayer == owner)
			{
				Instantiated.RemoveAll(delegate(PhotonView v) { return object.ReferenceEquals(v, view); });
				if (view != null)
				{
					UnityEngine.Object.Destroy(view.gameObject);
				}
			}
		}
	}

	// Calls the [RPC] method methodName on the MonoBehaviours of go.
	internal static void RunRpc(GameObject go, string methodName, object[] parameters)
	{
		if (go == null)
		{
			return;
		}
		List<Component> called = new List<Component>();
		foreach (Type t in RpcTypes(methodName))
		{
			Component c = go.GetComponent(t);
			if (c != null && !called.Contains(c))
			{
				called.Add(c);
				Host.Call(c, methodName, parameters);
			}
		}
	}

	// The MonoBehaviour types that declare an [RPC] method of that name.
	private static List<Type> RpcTypes(string methodName)
	{
		if (rpcTypes == null)
		{
			rpcTypes = new Dictionary<string, List<Type>>();
		}
		List<Type> types;
		if (rpcTypes.TryGetValue(methodName, out types))
		{
			return types;
		}
		types = new List<Type>();
		foreach (Type t in typeof(PhotonCloud).Assembly.GetTypes())
		{
			if (!typeof(UnityEngine.MonoBehaviour).IsAssignableFrom(t))
			{
				continue;
			}
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (m.Name == methodName && m.IsDefined(typeof(RPC), true))
				{
					types.Add(t);
					break;
				}
			}
		}
		rpcTypes[methodName] = types;
		return types;
	}
}
