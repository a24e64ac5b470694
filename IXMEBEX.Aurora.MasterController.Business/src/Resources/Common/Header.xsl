<?xml version="1.0" encoding="utf-8"?>
<!-- The job report's page header: product logo, title, and the report logo with the website and
     support links that the master fills in for a customised report. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template name="Header">
    <table width="100%">
      <tr>
        <td><img src="./Common/Aurora.png"/></td>
        <td><h2>Aurora Report</h2></td>
        <td>
          <img src="./Common/Report-Logo.JPG"/>
          <br/>
          <a id="website" href=""></a>
          <br/>
          <a id="supportmail" href=""></a>
        </td>
      </tr>
    </table>
  </xsl:template>
</xsl:stylesheet>
