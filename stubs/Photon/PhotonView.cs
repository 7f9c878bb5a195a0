// Stand-in for Photon PUN 1.x Photon.MonoBehaviour and PhotonView: ownership and RPCs
// through the in-process Photon Cloud of PhotonCloud.cs.
using System.Collections.Generic;

namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		public PhotonView photonView
		{
			get { return GetComponent<PhotonView>(); }
		}
	}
}

public class PhotonView : Photon.MonoBehaviour
{
	// Set by PhotonNetwork.Instantiate and PhotonClient; null for a view placed in a scene.
	internal PhotonPlayer ownerPlayer;

	public PhotonPlayer owner
	{
		get { return ownerPlayer; }
	}

	public bool isMine
	{
		get
		{
			if (ownerPlayer == null)
			{
				return PhotonNetwork.isMasterClient;
			}
			return ownerPlayer == PhotonNetwork.player;
		}
	}

	// All: runs here at once and goes to the others; MasterClient: runs here on the master,
	// else goes to the master; Others: only goes to the others.
	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		Room room = PhotonNetwork.room;
		List<PhotonClient> others = new List<PhotonClient>();
		if (room != null)
		{
			foreach (PhotonClient c in room.server.clients)
			{
				if (c.Room == room)
				{
					others.Add(c);
				}
			}
		}
		if (target == PhotonTargets.MasterClient)
		{
			if (PhotonNetwork.isMasterClient)
			{
				PhotonCloud.RunRpc(gameObject, methodName, parameters);
				return;
			}
			int master = room == null ? -1 : room.MasterId;
			others.RemoveAll(delegate(PhotonClient c) { return c.ID != master; });
		}
		else if (target == PhotonTargets.All)
		{
			PhotonCloud.RunRpc(gameObject, methodName, parameters);
		}
		foreach (PhotonClient c in others)
		{
			c.Received.Add(new RpcCall(methodName, parameters, PhotonNetwork.player));
		}
	}
}
