/*
 * Declares an empty server class whose members all come from GSzrRosCommon and which is exposed
 * under the IGRosCommon interface.
 */
using System.CodeDom.Compiler;
using System.Resources;
using System.Runtime.Remoting;
using System.Runtime.Serialization.Formatters;

using Telvovio.General;
using Telvovio.General.ApplicationServer;
using Telvovio.Iszr.Interface;
using Telvovio.Support.Database;
using Telvovio.SzrRos.Interface;

namespace Telvovio.SzrRos.Server 
{
  /// <summary>
  /// Adds no members, so behaviour changes belong in GSzrRosCommon.
  /// </summary>
  public class GRosCommon : GSzrRosCommon, IGRosCommon, General.GeneratedBy.GALServerGenerator470 
  {
   

  }
}
