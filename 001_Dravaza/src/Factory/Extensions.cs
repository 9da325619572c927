/*
 * Creates an extensions model whose Path is the given path after path normalization.
 */
using System;
using Dravaza.Factory;

namespace Dravaza.Factory
{
  public static class Extensions
  {
    public static Model.Extensions Generate(string path)
    {
      return new Model.Extensions
      {
        Path = Factory.Path.Normalize(path)
      };
    }
  }
}
