using System;

namespace JALLENIX.Onco.AppControles
{
    /// <summary>
    /// Payload of the CtlOptionOnco selection. The master acts only when CommandText is "Logout"
    /// and Decision is Yes.
    /// </summary>
    public class OptionBodyOnco
    {
        public enum Option
        {
            Yes, No
        }
        
        /// <summary>
        /// Retorna a opção selecionada pelo usuário
        /// </summary>
        public Option Decision { get; set; }

        /// <summary>
        /// Retorna o texto de comando da opção
        /// </summary>
        public String CommandText { get; set; }

        /// <summary>
        /// Retorna o parâmetro que foi repassado para o evento
        /// </summary>
        public Object[] RetrieveParameters { get; set; }
    }
}
