/*
 * Holds a resource name, a clip name and an AudioClip in static fields, so any script can read or
 * set them without holding an instance.
 */
using UnityEngine;											// namespace UnityEngine定義をインポート
using System.Collections;									// System.Collections定義をインポート

																		// クラス定義
public class StaticAudioClipInfo : MonoBehaviour {
	// サウンド処理
	[System.NonSerialized]
	public static string resourceName;                                  // リソース名
	[System.NonSerialized]
	public static string name;                          				// クリップ名
	[System.NonSerialized]
	public static AudioClip clip;                               		// AudioClip
}																	// クラス定義部終了
