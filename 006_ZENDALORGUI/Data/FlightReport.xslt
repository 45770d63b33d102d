<?xml version="1.0" encoding="utf-8"?>
<!-- "Отчет по рейсу" (013 FlightReportMaker): the flight's fields and its points, as Flight.ToXMLDoc writes them -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/FlightPlans">
    <html><head><meta charset="utf-8"/><title>Рейс <xsl:value-of select="Number"/></title></head><body>
      <h3>Рейс <xsl:value-of select="Number"/></h3>
      <table border="1">
        <xsl:for-each select="*[not(self::FlightPlan)]"><tr><td><xsl:value-of select="name()"/></td><td><xsl:value-of select="."/></td></tr></xsl:for-each>
      </table>
      <table border="1">
        <tr><xsl:for-each select="FlightPlan/Point[1]/*"><th><xsl:value-of select="name()"/></th></xsl:for-each></tr>
        <xsl:for-each select="FlightPlan/Point"><tr><xsl:for-each select="*"><td><xsl:value-of select="."/></td></xsl:for-each></tr></xsl:for-each>
      </table>
    </body></html>
  </xsl:template>
</xsl:stylesheet>
