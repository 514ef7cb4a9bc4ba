/*
 * Shows the chosen vehicle and the level's enemy train. playerPostion holds, per level, the
 * vehicle's start and then one point per parking spot, so its length less one is the spot count.
 */
using UnityEngine;

public class LoadTrain : MonoBehaviour {
	public GameObject[] vehicles;
	public GameObject[] enemyTrain;
	/// <summary>
	/// Thirty levels. Entry sizes cycle through 2, 3 and 4 points, so the levels have 1, 2 or 3
	/// parking spots in turn, which fits the three stations. Every entry starts at the origin, and
	/// its spots lie 150 apart along z.
	/// </summary>
	public Vector3[][] playerPostion = {
		new Vector3[]{ new Vector3 (0, 0, 0), new Vector3 (0, 0, 150) },
		new Vector3[]{ new Vector3 (0, 0, 0), new Vector3 (0, 0, 150), new Vector3 (0, 0, 300) },
		new Vector3[]{ new Vector3 (0, 0, 0), new Vector3 (0, 0, 150), new Vector3 (0, 0, 300), new Vector3 (0, 0, 450) },
		new Vector3[]{ new Vector3 (0, 0, 0), new Vector3 (0, 0, 150) },
		new Vector3[]{ new Vector3 (0, 0, 0), new Vector3 (0, 0, 150), new Vector3 (0, 0, 300) },
		new Vector3[]{ new Vector3 (0, 0, 0), new Vector3 (0, 0, 150), new Vector3 (0, 0, 300), new Vector3 (0, 0, 450) },
		new Vector3[]{ new Vector3 (0, 0, 0), new Vector3 (0, 0, 150) },
		new Vector3[]{ new Vector3 (0, 0, 0), new Vector3 (0, 0, 150), new Vector3 (0, 0, 300) },
		new Vector3[]{ new Vector3 (0, 0, 0), new Vector3 (0, 0, 150), new Vector3 (0, 0, 300), new Vector3 (0, 0, 450) },
		new Vector3[]{ new Vector3 (0, 0, 0), new Vector3 (0, 0, 150) },
		new Vector3[]{ new Vector3 (0, 0, 0), new Vector3 (0, 0, 150), new Vector3 (0, 0, 300) },
		new Vector3[]{ new Vector3 (0, 0, 0), new Vector3 (0, 0, 150), new Vector3 (0, 0, 300), new Vector3 (0, 0, 450) },
		new Vector3[]{ new Vector3 (0, 0, 0), new Vector3 (0, 0, 150) },
		new Vector3[]{ new Vector3 (0, 0, 0), new Vector3 (0, 0, 150), new Vector3 (0, 0, 300) },
		new Vector3[]{ new Vector3 (0, 0, 0), new Vector3 (0, 0, 150), new Vector3 (0, 0, 300), new Vector3 (0, 0, 450) },
		new Vector3[]{ new Vector3 (0, 0, 0), new Vector3 (0, 0, 150) },
		new Vector3[]{ new Vector3 (0, 0, 0), new Vector3 (0, 0, 150), new Vector3 (0, 0, 300) },
		new Vector3[]{ new Vector3 (0, 0, 0), new Vector3 (0, 0, 150), new Vector3 (0, 0, 300), new Vector3 (0, 0, 450) },
		new Vector3[]{ new Vector3 (0, 0, 0), new Vector3 (0, 0, 150) },
		new Vector3[]{ new Vector3 (0, 0, 0), new Vector3 (0, 0, 150), new Vector3 (0, 0, 300) },
		new Vector3[]{ new Vector3 (0, 0, 0), new Vector3 (0, 0, 150), new Vector3 (0, 0, 300), new Vector3 (0, 0, 450) },
		new Vector3[]{ new Vector3 (0, 0, 0), new Vector3 (0, 0, 150) },
		new Vector3[]{ new Vector3 (0, 0, 0), new Vector3 (0, 0, 150), new Vector3 (0, 0, 300) },
		new Vector3[]{ new Vector3 (0, 0, 0), new Vector3 (0, 0, 150), new Vector3 (0, 0, 300), new Vector3 (0, 0, 450) },
		new Vector3[]{ new Vector3 (0, 0, 0), new Vector3 (0, 0, 150) },
		new Vector3[]{ new Vector3 (0, 0, 0), new Vector3 (0, 0, 150), new Vector3 (0, 0, 300) },
		new Vector3[]{ new Vector3 (0, 0, 0), new Vector3 (0, 0, 150), new Vector3 (0, 0, 300), new Vector3 (0, 0, 450) },
		new Vector3[]{ new Vector3 (0, 0, 0), new Vector3 (0, 0, 150) },
		new Vector3[]{ new Vector3 (0, 0, 0), new Vector3 (0, 0, 150), new Vector3 (0, 0, 300) },
		new Vector3[]{ new Vector3 (0, 0, 0), new Vector3 (0, 0, 150), new Vector3 (0, 0, 300), new Vector3 (0, 0, 450) }
	};

	/// <summary>
	/// Vehicle -1 means no car was chosen yet and shows the first one.
	/// </summary>
	public void loadVehicle (int vehicle, int level) {
		// -1 shows the first vehicle. Any other value indexes the five trains directly.
		GameObject player = vehicles [vehicle == -1 ? 0 : vehicle];
		player.SetActive (true);
		// The level index selects the level's entry directly, and its first point is the start.
		player.transform.position = playerPostion [level] [0];
		CarGameplay gameplay = GetComponent<CarGameplay> ();
		gameplay.MainPlayer = player;
		// Spot i - 1 takes point i. A four-point entry puts Station0, Station1 and Station2 at z =
		// 150, 300 and 450. Stations beyond the level's count keep their previous position.
		for (int i = 1; i < playerPostion [level].Length; i++) {
			gameplay.parkingArea [i - 1].transform.position = playerPostion [level] [i];
		}
		// Only the first spot is shown here; the others stay as they were.
		gameplay.parkingArea [0].SetActive (true);
	}

	public void LoadEnemyTrain () {
		// currentlevel is taken as counting from 1, so level 1 shows EnemyTrain0.
		enemyTrain [GetComponent<CarGameplay> ().currentlevel - 1].SetActive (true);
	}
}
