/*
 * Gives each of the 35 islands in Ile.mesIles, indices 0 to 34, its array of accessible island
 * indices, in one of three layouts: a five-level demo, a fifteen-level demo and the normal map.
 * Each method makes one SetIlesAccessibles call for every index from 0 to 34, so Ile.mesIles must
 * already hold at least 35 islands before any of them runs. The layouts share most links and
 * differ around islands 3, 5, 6, 20, 22, 23, 31 and 32. That decides which parts of the map are
 * linked to the group of islands 0 to 4.
 */
using UnityEngine;

/// <summary>
/// Holds no state, and all three methods are static, so they are called through the class without
/// an instance on a GameObject.
/// </summary>
public class  LiensIles  : MonoBehaviour 
{
	/// <summary>
	/// Five-level demo layout. Island 3 lists only 2, so the group 0 to 4 reaches no other island,
	/// and island 5 gets an empty array. That leaves separate groups: 0–4; 5 alone; 6, 7, 15–23 and
	/// 31; and 8–14, 24–30, 33 and 34. The lists are not all mirrored here: 32 lists 6, but 6 does
	/// not list 32.
	/// </summary>
	public static void CreerLiensDemo5Niveaux()
	{
		// Ile 0
		Ile.mesIles[0].SetIlesAccessibles(new int[] { 1 });
		// Ile 1
		Ile.mesIles[1].SetIlesAccessibles(new int[] { 0,2 });
		// Ile 2
		Ile.mesIles[2].SetIlesAccessibles(new int[] { 1,3,4 });
		// Ile 3
		Ile.mesIles[3].SetIlesAccessibles(new int[] { 2 });
		// Ile 4
		Ile.mesIles[4].SetIlesAccessibles(new int[] { 2 });
		// Ile 5
		Ile.mesIles[5].SetIlesAccessibles(new int[0]);
		// Ile 6
		Ile.mesIles[6].SetIlesAccessibles(new int[] { 7, 20 });
		// Ile 7
		Ile.mesIles[7].SetIlesAccessibles(new int[] { 6, 15 });
		// Ile 8
		Ile.mesIles[8].SetIlesAccessibles(new int[] { 9, 10 });
		// Ile 9
		Ile.mesIles[9].SetIlesAccessibles(new int[] { 8 });
		// Ile 10
		Ile.mesIles[10].SetIlesAccessibles(new int[] { 8, 11, 13, 24 });
		// Ile 11
		Ile.mesIles[11].SetIlesAccessibles(new int[] { 10, 12 });
		// Ile 12
		Ile.mesIles[12].SetIlesAccessibles(new int[] { 11 });
		// Ile 13
		Ile.mesIles[13].SetIlesAccessibles(new int[] { 10, 14, 34 });
		// Ile 14
		Ile.mesIles[14].SetIlesAccessibles(new int[] { 13, 33 });
		// Ile 15
		Ile.mesIles[15].SetIlesAccessibles(new int[] { 7, 20, 16 });
		// Ile 16
		Ile.mesIles[16].SetIlesAccessibles(new int[] { 15, 17 });
		// Ile 17
		Ile.mesIles[17].SetIlesAccessibles(new int[] { 16, 18 });
		// Ile 18
		Ile.mesIles[18].SetIlesAccessibles(new int[] { 17, 19 });
		// Ile 19
		Ile.mesIles[19].SetIlesAccessibles(new int[] { 18 });
		// Ile 20
		Ile.mesIles[20].SetIlesAccessibles(new int[] { 6, 15, 21, 31 });
		// Ile 21
		Ile.mesIles[21].SetIlesAccessibles(new int[] { 20, 22 });
		// Ile 22
		Ile.mesIles[22].SetIlesAccessibles(new int[] { 21, 23 });
		// Ile 23
		Ile.mesIles[23].SetIlesAccessibles(new int[] { 22 });
		// Ile 24
		Ile.mesIles[24].SetIlesAccessibles(new int[] { 10, 25 });
		// Ile 25
		Ile.mesIles[25].SetIlesAccessibles(new int[] { 24, 26 });
		// Ile 26
		Ile.mesIles[26].SetIlesAccessibles(new int[] { 25, 27, 28 });
		// Ile 27
		Ile.mesIles[27].SetIlesAccessibles(new int[] { 26, 29 });
		// Ile 28
		Ile.mesIles[28].SetIlesAccessibles(new int[] { 26, 29 });
		// Ile 29
		Ile.mesIles[29].SetIlesAccessibles(new int[] { 27, 28, 30 });
		// Ile 30
		Ile.mesIles[30].SetIlesAccessibles(new int[] { 29 });
		// Ile 31
		Ile.mesIles[31].SetIlesAccessibles(new int[] { 20 });
		// Ile 32
		Ile.mesIles[32].SetIlesAccessibles(new int[] { 6 });
		// Ile 33
		Ile.mesIles[33].SetIlesAccessibles(new int[] { 14 });
		// Ile 34
		Ile.mesIles[34].SetIlesAccessibles(new int[] { 13 });
	}
	
	/// <summary>
	/// Fifteen-level demo layout. It adds the 3–6 link in both directions, so from the 0–4 group
	/// the lists continue to 6, 7, 15 to 19 and 20 to 22. Island 5 stays empty and 8 does not list
	/// 5, so the 8–14, 24–30, 33 and 34 group is still cut off. Island 23 gets an empty array and
	/// 22 no longer lists it. 20 drops 31 while 31 still lists 20, and 32 still lists 6 without 6
	/// listing it back.
	/// </summary>
	public static void CreerLiensDemo15Niveaux()
	{
		// Ile 0
		Ile.mesIles[0].SetIlesAccessibles(new int[] { 1 });
		// Ile 1
		Ile.mesIles[1].SetIlesAccessibles(new int[] { 0,2 });
		// Ile 2
		Ile.mesIles[2].SetIlesAccessibles(new int[] { 1,3,4 });
		// Ile 3
		Ile.mesIles[3].SetIlesAccessibles(new int[] { 2,6 });
		// Ile 4
		Ile.mesIles[4].SetIlesAccessibles(new int[] { 2 });
		// Ile 5
		Ile.mesIles[5].SetIlesAccessibles(new int[0]);
		// Ile 6
		Ile.mesIles[6].SetIlesAccessibles(new int[] { 3, 7, 20 });
		// Ile 7
		Ile.mesIles[7].SetIlesAccessibles(new int[] { 6, 15 });
		// Ile 8
		Ile.mesIles[8].SetIlesAccessibles(new int[] { 9, 10 });
		// Ile 9
		Ile.mesIles[9].SetIlesAccessibles(new int[] { 8 });
		// Ile 10
		Ile.mesIles[10].SetIlesAccessibles(new int[] { 8, 11, 13, 24 });
		// Ile 11
		Ile.mesIles[11].SetIlesAccessibles(new int[] { 10, 12 });
		// Ile 12
		Ile.mesIles[12].SetIlesAccessibles(new int[] { 11 });
		// Ile 13
		Ile.mesIles[13].SetIlesAccessibles(new int[] { 10, 14, 34 });
		// Ile 14
		Ile.mesIles[14].SetIlesAccessibles(new int[] { 13, 33 });
		// Ile 15
		Ile.mesIles[15].SetIlesAccessibles(new int[] { 7, 20, 16 });
		// Ile 16
		Ile.mesIles[16].SetIlesAccessibles(new int[] { 15, 17 });
		// Ile 17
		Ile.mesIles[17].SetIlesAccessibles(new int[] { 16, 18 });
		// Ile 18
		Ile.mesIles[18].SetIlesAccessibles(new int[] { 17, 19 });
		// Ile 19
		Ile.mesIles[19].SetIlesAccessibles(new int[] { 18 });
		// Ile 20
		Ile.mesIles[20].SetIlesAccessibles(new int[] { 6, 15, 21 });
		// Ile 21
		Ile.mesIles[21].SetIlesAccessibles(new int[] { 20, 22 });
		// Ile 22
		Ile.mesIles[22].SetIlesAccessibles(new int[] { 21 });
		// Ile 23
		Ile.mesIles[23].SetIlesAccessibles(new int[0]);
		// Ile 24
		Ile.mesIles[24].SetIlesAccessibles(new int[] { 10, 25 });
		// Ile 25
		Ile.mesIles[25].SetIlesAccessibles(new int[] { 24, 26 });
		// Ile 26
		Ile.mesIles[26].SetIlesAccessibles(new int[] { 25, 27, 28 });
		// Ile 27
		Ile.mesIles[27].SetIlesAccessibles(new int[] { 26, 29 });
		// Ile 28
		Ile.mesIles[28].SetIlesAccessibles(new int[] { 26, 29 });
		// Ile 29
		Ile.mesIles[29].SetIlesAccessibles(new int[] { 27, 28, 30 });
		// Ile 30
		Ile.mesIles[30].SetIlesAccessibles(new int[] { 29 });
		// Ile 31
		Ile.mesIles[31].SetIlesAccessibles(new int[] { 20 });
		// Ile 32
		Ile.mesIles[32].SetIlesAccessibles(new int[] { 6 });
		// Ile 33
		Ile.mesIles[33].SetIlesAccessibles(new int[] { 14 });
		// Ile 34
		Ile.mesIles[34].SetIlesAccessibles(new int[] { 13 });
	}
	
	/// <summary>
	/// Full map layout, in which every link is mirrored; for example, 3 lists 5 and 5 lists 3. The
	/// 5–8 pair is the only link between the side holding 0–7, 15–23, 31 and 32 and the side
	/// holding 8–14, 24–30, 33 and 34. Since 6 and 20 also list 32 and 31, all 35 islands form one
	/// connected graph.
	/// </summary>
	public static void CreerLiensNormal()
	{
		// Ile 0
		Ile.mesIles[0].SetIlesAccessibles(new int[] { 1 });
		// Ile 1
		Ile.mesIles[1].SetIlesAccessibles(new int[] { 0,2 });
		// Ile 2
		Ile.mesIles[2].SetIlesAccessibles(new int[] { 1,3,4 });
		// Ile 3
		Ile.mesIles[3].SetIlesAccessibles(new int[] { 2,5,6 });
		// Ile 4
		Ile.mesIles[4].SetIlesAccessibles(new int[] { 2 });
		// Ile 5
		Ile.mesIles[5].SetIlesAccessibles(new int[] { 3,8 });
		// Ile 6
		Ile.mesIles[6].SetIlesAccessibles(new int[] { 3, 7, 32, 20 });
		// Ile 7
		Ile.mesIles[7].SetIlesAccessibles(new int[] { 6, 15 });
		// Ile 8
		Ile.mesIles[8].SetIlesAccessibles(new int[] { 9, 5, 10 });
		// Ile 9
		Ile.mesIles[9].SetIlesAccessibles(new int[] { 8 });
		// Ile 10
		Ile.mesIles[10].SetIlesAccessibles(new int[] { 8, 11, 13, 24 });
		// Ile 11
		Ile.mesIles[11].SetIlesAccessibles(new int[] { 10, 12 });
		// Ile 12
		Ile.mesIles[12].SetIlesAccessibles(new int[] { 11 });
		// Ile 13
		Ile.mesIles[13].SetIlesAccessibles(new int[] { 10, 14, 34 });
		// Ile 14
		Ile.mesIles[14].SetIlesAccessibles(new int[] { 13, 33 });
		// Ile 15
		Ile.mesIles[15].SetIlesAccessibles(new int[] { 7, 20, 16 });
		// Ile 16
		Ile.mesIles[16].SetIlesAccessibles(new int[] { 15, 17 });
		// Ile 17
		Ile.mesIles[17].SetIlesAccessibles(new int[] { 16, 18 });
		// Ile 18
		Ile.mesIles[18].SetIlesAccessibles(new int[] { 17, 19 });
		// Ile 19
		Ile.mesIles[19].SetIlesAccessibles(new int[] { 18 });
		// Ile 20
		Ile.mesIles[20].SetIlesAccessibles(new int[] { 6, 15, 21, 31 });
		// Ile 21
		Ile.mesIles[21].SetIlesAccessibles(new int[] { 20, 22 });
		// Ile 22
		Ile.mesIles[22].SetIlesAccessibles(new int[] { 21, 23 });
		// Ile 23
		Ile.mesIles[23].SetIlesAccessibles(new int[] { 22 });
		// Ile 24
		Ile.mesIles[24].SetIlesAccessibles(new int[] { 10, 25 });
		// Ile 25
		Ile.mesIles[25].SetIlesAccessibles(new int[] { 24, 26 });
		// Ile 26
		Ile.mesIles[26].SetIlesAccessibles(new int[] { 25, 27, 28 });
		// Ile 27
		Ile.mesIles[27].SetIlesAccessibles(new int[] { 26, 29 });
		// Ile 28
		Ile.mesIles[28].SetIlesAccessibles(new int[] { 26, 29 });
		// Ile 29
		Ile.mesIles[29].SetIlesAccessibles(new int[] { 27, 28, 30 });
		// Ile 30
		Ile.mesIles[30].SetIlesAccessibles(new int[] { 29 });
		// Ile 31
		Ile.mesIles[31].SetIlesAccessibles(new int[] { 20 });
		// Ile 32
		Ile.mesIles[32].SetIlesAccessibles(new int[] { 6 });
		// Ile 33
		Ile.mesIles[33].SetIlesAccessibles(new int[] { 14 });
		// Ile 34
		Ile.mesIles[34].SetIlesAccessibles(new int[] { 13 });
	}
}
