/*
 * Shares text and a file through a platform plugin.
 */
using UnityEngine;
namespace Pelsara.Sharing {
  public interface ISharePlugin {
    void Share(string requestText, string messageText, string subjectTitle, string filePath);
  }
}
