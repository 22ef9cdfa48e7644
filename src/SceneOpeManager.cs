/*
 * Wraps Unity's SceneManager: Replace loads a scene alone, Hover adds one only if not loaded, and
 * Dispose starts an asynchronous unload only if loaded.
 */
using UnityEngine.SceneManagement;

public class SceneOpeManager : SingletonMonoBehaviour<SceneOpeManager> {

  // 置き換え
  public void Replace(string name) {
    SceneManager.LoadScene(name, LoadSceneMode.Single);
  }

  // 重ね置き
  public void Hover(string name) {
    if (!SceneManager.GetSceneByName(name).isLoaded) {
      SceneManager.LoadScene(name, LoadSceneMode.Additive);
    }
  }

  // 破棄
  public void Dispose(string name) {
    if (SceneManager.GetSceneByName(name).isLoaded) {
      SceneManager.UnloadSceneAsync(name);
    }
  }
}
