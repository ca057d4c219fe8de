/*
 * Converts a domOptfile to and from indented JSON by way of a domOptfilePreset object that is
 * linked to the optfile. Serialize links a new preset to the optfile. It can narrow the output
 * with a contract resolver that keeps either the preset properties marked for the rotary axis map
 * or only the other preset properties. Deserialize first validates the JSON against a schema
 * generated from domOptfilePreset, then deserializes it, links the result to the optfile, checks
 * the preset's own errors and calls InitializeOptfile. Both methods store the optfile in the
 * static Optfile property before doing anything else.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Veltelio.Postprocessor.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using NJsonSchema;
using NJsonSchema.Generation;

namespace Veltelio.Postprocessor.Dom.Optfile
{
   public class domOptfilePresetConverter
   {
      #region Types

      /// <summary>
      /// Filters preset properties by their domPresetSerializeAttribute option so that only one
      /// part of the preset is written.
      /// </summary>
      private class domOptfileContractResolver : DefaultContractResolver
      {
         private readonly eSerializeOption m_serializeOption;

         public domOptfileContractResolver(eSerializeOption a_option)
         {
            m_serializeOption = a_option;
         }

         protected override Newtonsoft.Json.Serialization.JsonProperty CreateProperty(System.Reflection.MemberInfo a_member,
                                                                                      MemberSerialization a_memberSerialization)
         {
            bool bNeedToAppend = false;
            // Members declared in any type other than domOptfilePreset are always kept, including
            // members of nested objects and of base classes. Only the preset's own properties are
            // filtered.
            if (a_member.DeclaringType.Name != nameof(domOptfilePreset))
            {
               bNeedToAppend = true;
            }
            else
            {
               var bIsSerializeRotaryAxisMap = false;
               // A property without the attribute counts as not belonging to the rotary axis map.
               var aSerializeAttributes = (domPresetSerializeAttribute[])a_member.GetCustomAttributes(typeof(domPresetSerializeAttribute), false);
               if (aSerializeAttributes.Length > 0)
               {
                  bIsSerializeRotaryAxisMap = aSerializeAttributes[0].SerializeOption == eSerializeOption.SerializeRotaryAxisMap;
               }

               // With SerializeRotaryAxisMap, only marked properties pass. With SerializeMain,
               // only unmarked properties pass. For example, a property marked
               // SerializeRotaryAxisMap appears with the first option and is dropped with the
               // second.
               bNeedToAppend = m_serializeOption == eSerializeOption.SerializeRotaryAxisMap ? bIsSerializeRotaryAxisMap : !bIsSerializeRotaryAxisMap;
            }

            // A rejected member yields null instead of a JsonProperty.
            return bNeedToAppend ? base.CreateProperty(a_member, a_memberSerialization) : null;
         }
      }

      #endregion

      /// <summary>
      /// SerializeAll creates no resolver in Serialize, so Newtonsoft's default contract handling
      /// writes every property.
      /// </summary>
      public enum eSerializeOption
      {
         SerializeAll,
         SerializeMain,
         SerializeRotaryAxisMap
      }

      /// <summary>
      /// Holds the optfile last passed to Serialize or Deserialize. Being static, it is shared by
      /// every caller and overwritten on each call.
      /// </summary>
      public static domOptfile Optfile { get; set; }

      /// <summary>
      /// Сериализует объект описывающий пресет в json строку.
      /// </summary>
      /// <param name="a_optfile">Оптфайл из которого сериализуется информация.</param>
      /// <param name="a_option">Опции указывающие какую информацию о пресете сериализовывать.</param>
      /// <returns>Json c информацией о пресете.</returns>
      public static string Serialize(domOptfile a_optfile, eSerializeOption a_option = eSerializeOption.SerializeAll)
      {
         Optfile = a_optfile;

         // The preset is disposed once the JSON string has been produced.
         using (var optfilePreset = new domOptfilePreset())
         {
            optfilePreset.LinkOptfile(a_optfile);

            domOptfileContractResolver pContractResolver = null;
            if (a_option != eSerializeOption.SerializeAll)
            {
               pContractResolver = new domOptfileContractResolver(a_option);
            }

            var serializerSettings = new JsonSerializerSettings
                                     {
                                        ContractResolver = pContractResolver
                                     };
            // Enums are written by name. AllowIntegerValues makes the converter accept numeric
            // enum values when reading.
            serializerSettings.Converters.Add(new StringEnumConverter {AllowIntegerValues = true});

            return JsonConvert.SerializeObject(optfilePreset, Formatting.Indented, serializerSettings);
         }
      }

      public static void Deserialize(string a_json, domOptfile a_optfile, string a_fileName = "")
      {
         Optfile = a_optfile;

         try
         {
            var errors = new List<string>();

            // The schema flattens inheritance and expects enum names. Each validation error
            // becomes a "line:position: kind" string.
            JsonSchema.FromType<domOptfilePreset>(new JsonSchemaGeneratorSettings
                                                                       {
                                                                          FlattenInheritanceHierarchy = true,
                                                                          DefaultEnumHandling = EnumHandling.String
                                                                       }).Validate(a_json)
                                                                          .ToList()
                                                                          .ForEach(x => errors.Add(x.LineNumber + ":" + x.LinePosition + ": " + x.Kind));
            if (errors.Any())
            {
               // Schema errors stop the method before any deserialization. The catch below wraps
               // them like every other failure.
               throw new Exception(string.Join(Environment.NewLine, errors.ToArray()));
            }

            var serializerSettings = new Newtonsoft.Json.JsonSerializerSettings();

            serializerSettings.Converters.Add(new StringEnumConverter {AllowIntegerValues = true});

            // Deserialization error messages go into the same list, which is checked again only
            // after the preset has been applied.
            serializerSettings.Error += (sender, args) => { errors.Add(args.ErrorContext.Error.Message); };

            using (var paramsFromFile = JsonConvert.DeserializeObject<domOptfilePreset>(a_json, serializerSettings))
            {
               // Linking comes before the Errors check and before InitializeOptfile, and the
               // preset is disposed when the block ends.
               paramsFromFile.LinkOptfile(a_optfile);

               if (paramsFromFile.Errors.Any())
               {
                  throw new Exception(string.Join(Environment.NewLine, paramsFromFile.Errors.ToArray()));
               }

               paramsFromFile.InitializeOptfile();
            }

            if (errors.Any())
            {
               throw new Exception(string.Join(Environment.NewLine, errors.ToArray()));
            }
         }
         catch (Exception e)
         {
            // Every failure is rethrown as a localised exception carrying the file name and the
            // original message on a new line.
            throw new uExceptionLocalised("s97768026", new[] {a_fileName, Environment.NewLine + e.Message});
         }
      }
   }
}
