/*
 * Holds seven text data assets assigned in the Inspector; its Start and Update are empty and the
 * fields are private.
 */
using UnityEngine;

/// <summary>
/// rawdataテキストアセットから、
/// プログラム中でtxtファイルを呼びだせる用に
/// </summary>
public class TextAssetAccessor : MonoBehaviour
{

	[SerializeField] private TextAsset chat;
	[SerializeField] private TextAsset hatugen;
	[SerializeField] private TextAsset items;
	[SerializeField] private TextAsset members;
	[SerializeField] private TextAsset messages;
	[SerializeField] private TextAsset novel;
	[SerializeField] private TextAsset sounds;

	void Start()
	{
	}

	void Update()
	{
	}
}
