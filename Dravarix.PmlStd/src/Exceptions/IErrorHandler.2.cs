/*
 * Error sink with two outputs, Write and Show, each taking a message and an exception.
 */
using System;

namespace Dravarix.PmlStd.Exceptions {
  public interface IErrorHandler {
    void Write(string message, Exception e);
    void Show(string message, Exception e);
  }
}
