using GameServer.Models.Account;
using UnityEngine;

public class CDroneManager : CSingletonMonobehaviour<CDroneManager>
{
	/// <summary>
	/// The server takes the box first; the box in the scene drops only after its reply.
	/// </summary>
	public void open_dronebox()
	{
		CMirotraApiSender.take_drone_box(this.on_take_drone_box);
	}

	void on_take_drone_box(TakeDroneBoxAck ack)
	{
		CSupplyDroneBox box = FindObjectOfType(typeof(CSupplyDroneBox)) as CSupplyDroneBox;
		box.drop_drone_box(ack);
	}
}
