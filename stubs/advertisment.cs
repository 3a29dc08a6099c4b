// Stand-in for an advertisement service, which is not rebuilt here: it receives the
// AdvertismentShow message that GameController sends every third round end and only reports
// that an advertisement would be shown.
using UnityEngine;

public class advertisment : MonoBehaviour {
	public int shown;

	void AdvertismentShow () {
		shown++;
		System.Console.WriteLine("advertisement would be shown");
	}
}
