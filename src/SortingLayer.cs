/*
 * Applies a chosen sorting layer name and order in layer to every Renderer on the object, both in
 * play mode and in the editor. Awake and OnValidate both push the serialized values through the
 * properties, so inspector edits take effect at once. Each setter stores its value and copies it
 * to all Renderer components present at that moment. SortingLayerAttribute carries no data and
 * only tags the layer name field.
 */
using UnityEngine;

/// <summary>
/// ExecuteInEditMode makes Awake run in the editor as well, so renderers show the chosen layer
/// outside play mode.
/// </summary>
[ExecuteInEditMode]
[RequireComponent( typeof( Renderer ) )]
///<summary>
/// SpriteRender用 SortingLayerを制御するクラス
///</summary>
public class SortingLayer : MonoBehaviour
{
#pragma warning disable 0649
    [SerializeField]
    private int orderInLayer;
#pragma warning restore 0649
    private Renderer             _renderer;

#pragma warning disable 0649
    [SerializeField]
    [SortingLayer]
    private string               layerName = "Default";
#pragma warning restore 0649

    void Awake()
    {
        this.LayerName    = this.layerName;
        this.OrderInLayer = this.orderInLayer;
    }


    void OnValidate()
    {
        this.LayerName    = this.layerName;
        this.OrderInLayer = this.orderInLayer;
    }


    /// <summary>
    /// SortingLayerの名前プロパティ
    /// </summary>
    public string LayerName
    {
        get {
            return this.layerName;
        }

        set {
            this.layerName = value;
            
            // GetComponents returns every Renderer on the object, not only the one
            // RequireComponent guarantees, so each one gets the same layer.
            var render = GetComponents<Renderer>();


            for( int i = 0 ; i < render.Length ; i++ )
            {
                render[ i ].sortingLayerName = this.layerName;
            }
        }
    }


    /// <summary>
    /// レイヤ内での順序プロパティ
    /// </summary>
    public int OrderInLayer
    {
        get {
            return this.orderInLayer;
        }
        set {
            this.orderInLayer = value;
            
            var render = GetComponents<Renderer>();

            for( int i = 0 ; i < render.Length ; i++ )
            {
                render[ i ].sortingOrder = this.orderInLayer;
            }
        }
    }
}


/// <summary>
/// inspector上でドロップダウン
/// </summary>
class SortingLayerAttribute : PropertyAttribute
{
}
